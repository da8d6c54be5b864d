using UnityEngine;

/// <summary>
/// The main screen. It shows the match modes and the tournament entry once their status has come,
/// and goes on to the shop or the activities by hiding first.
/// </summary>
public class GameMainWindow : BaseWindow
{
	public Transform animNodeTf;
	public GameObject waitingVsModeStatusGo;
	public GameObject tnmtEntryGo;

	private bool isNeedReCheckAdsReady = true;
	private bool isAdsReady;

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			NGUITools.SetActive(waitingVsModeStatusGo, !VsModeInfo.HasReceiveVsModeStatus());
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
		}
	}

	private void Update()
	{
		// Whether a reward video can be shown is asked again after the free-reward window closes.
		if (isNeedReCheckAdsReady)
		{
			isNeedReCheckAdsReady = false;
			isAdsReady = Platform.Instance().IsUnityAdsReady();
		}
	}

	public void SetNeedReCheckAdsReady()
	{
		isNeedReCheckAdsReady = true;
	}

	public void OnReceiveVsModeStatusResp()
	{
		ClearWaitingVsModeStatusState();
	}

	public void ClearWaitingVsModeStatusState()
	{
		NGUITools.SetActive(waitingVsModeStatusGo, false);
	}

	public void OnReceiveTnmtStatusResp()
	{
		NGUITools.SetActive(tnmtEntryGo, true);
	}

	public void HideToShopWindowDiamond()
	{
		HideToAction(MainSceneWindowManager.instance.shopWindow.ShowToDiamond);
	}

	public void HideToMoreActivityWindow()
	{
		HideToAction(MainSceneWindowManager.instance.moreActivityWindow.Show);
	}

	/// <summary>
	/// When the main screen is not showing, the next screen opens at once.
	/// </summary>
	private void HideToAction(System.Action action)
	{
		if (!IsHideAble())
		{
			action();
		}
		else if (expectedRunnable == null)
		{
			expectedRunnable = action;
			Hide();
		}
	}

	public override void Back()
	{
	}
}
