using UnityEngine;

/// <summary>
/// The list of activities (the daily login reward, the seven-hole reward...). An entry outside
/// can ask for its activity to be centred when the window opens.
/// </summary>
public class MoreActivityWindow : BaseWindow
{
	private static MoreActivityTipType? clickShowType;

	public Transform animNodeTf;
	public UIScrollView scrollView;
	public MoreActivity_DailyRewardSc dailyRewardSc;
	public Transform sevenHoleRewardTf;
	public GameObject closeBtnGo;

	public static void SetClickShowType(MoreActivityTipType type)
	{
		clickShowType = type;
	}

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(sevenHoleRewardTf.gameObject).onClick = OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			dailyRewardSc.InitDefaultTexts();
			dailyRewardSc.UpdateDdailyRewardRedPoint();
			if (clickShowType == MoreActivityTipType.SevenHoleReward)
			{
				ScrollViewUtil.CenterOn(scrollView, sevenHoleRewardTf.position, true);
			}
			clickShowType = null;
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

	public void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			Back();
		}
		else if (go == sevenHoleRewardTf.gameObject)
		{
			// SevenHoleInfo.SyncGetSevenHoleRewardResponse closes the waiting overlay and opens the box.
			MainSceneWindowManager.instance.waitingServerRespWindow.Show((int)MessageCode.cs_get_seven_hole_reward_req);
			NetMgr.Instance().SendMsgHandle.GetSevenHoleRewardRequest();
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			Hide();
		}
	}
}
