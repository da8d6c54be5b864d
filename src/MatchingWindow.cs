/*
 * Shows the matchmaking wait for one mode, titled with that mode's name. It records the start time
 * in milliseconds since the Unix epoch. Cancel resets the time to 0 and returns to the main
 * window.
 */
using UnityEngine;

/// <summary>
/// The wait for an opponent in a match mode; startMatchTime is when it began (0 when none).
/// </summary>
public class MatchingWindow : BaseWindow
{
	public static long startMatchTime;

	public GameObject infoFrameGo;
	public UILabel titleLabel;
	public GameObject cancelBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(cancelBtnGo).onClick = OnClickCancel;
	}

	public void Show(int vsModeId)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			// Taken again on each show, so the wait is counted from the latest show.
			startMatchTime = MyTimeUtil.CurrentTimeMillis();
			titleLabel.text = VsModeInfoUtil.GetName(VsModeCfgData.GetDataById(vsModeId).m_DesId);
			DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishAppearing);
		}
	}

	void OnClickCancel(GameObject go)
	{
		Back();
	}

	public override void Back()
	{
		if (expectedRunnable == null && IsWindowTouchable())
		{
			// Cleared before the hide check, so the time resets even when the window can't hide
			// yet.
			startMatchTime = 0;
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			if (IsHideAble())
			{
				BaseHide();
				DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishDisappearing);
			}
		}
	}
}
