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
