using UnityEngine;

/// <summary>
/// The main screen.
/// </summary>
public class GameMainWindow : BaseWindow
{
	public GameObject infoFrameGo;

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishAppearing);
		}
	}

	public void OnReceiveTnmtStatusResp()
	{
	}

	public void OnReceiveVsModeStatusResp()
	{
	}

	public void ClearWaitingVsModeStatusState()
	{
	}

	public void HideToMoreActivityWindow()
	{
		if (IsHideAble())
		{
			BaseHide();
			OnFinishDisappearing();
		}
	}
}
