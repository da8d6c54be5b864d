/*
 * Shows the tournament rounds popup with a coin balance, then opens the preview or rules window
 * after hiding. Show sets the title and round tab content, then tweens the info frame, passing
 * ReBuildScrollView to the tween. A static flag polled each frame lets any code request a coin
 * label refresh. Back and the rules button each queue a target window in expectedRunnable before
 * hiding.
 */
using UnityEngine;

public class TnmtRoundsInfoWindow : BaseWindow
{
	public UILabel windowTitleLabel;

	public GameObject infoFrameGo;

	public GameObject roundsTabContentGo;

	private TournamentRoundTabContent roundTabContentScript;

	public GameObject backBtnGo;

	public GameObject rulesBtnGo;

	public UILabel coinNumLabel;

	public static bool isNeedUpdateCoin = true;

	public TnmtRoundsInfoWindow()
		: base()
	{
	}

	public override void Start()
	{
		base.Start();
		// Show and InitWindowDefaultText rely on this lookup, so Show must not run before Start.
		roundTabContentScript = roundsTabContentGo.GetComponent<TournamentRoundTabContent>();
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(rulesBtnGo).onClick = OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnimation();
		}
	}

	public void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnimation();
		}
	}

	private void InitWindow()
	{
		InitBaseWindow();
		InitWindowDefaultText();
		roundTabContentScript.Show();
	}

	private void InitWindowDefaultText()
	{
		windowTitleLabel.text = I18NUtil.GetValue("tnmt_title");
		roundTabContentScript.InitDefaultTexts();
	}

	private void PlayWindowShowAnimation()
	{
		DoTweenUtil.FrameShowTween(infoFrameGo.transform.transform, OnFinishInfoFrameShowAnim, ReBuildScrollView, false);
	}

	private void PlayWindowHideAnimation()
	{
		DoTweenUtil.FrameHideTween(infoFrameGo.transform.transform, OnFinishInfoFrameHideAnim, ReBuildScrollView);
	}

	private void Update()
	{
		// The flag is static and shared, so setting it true from anywhere refreshes the label on
		// the next frame.
		if (isNeedUpdateCoin)
		{
			UpdateCoinNum();
		}
	}

	public void UpdateCoinNum()
	{
		// Cleared first so one request rewrites the label only once.
		isNeedUpdateCoin = false;
		coinNumLabel.text = StringUtil.GetNumberWithComma(UserInfo.baseData.Coin).ToString();
	}

	private void ReBuildScrollView()
	{
		roundTabContentScript.RebuildScrollView();
	}

	private void OnFinishInfoFrameShowAnim()
	{
		OnFinishAppearing();
	}

	private void OnFinishInfoFrameHideAnim()
	{
		OnFinishDisappearing();
	}

	private void OnClickBtn(GameObject go)
	{
		if (go == backBtnGo)
		{
			Back();
		}
		else if (go == rulesBtnGo && expectedRunnable == null)
		{
			expectedRunnable = ToTournamentRuleWindow;
			Hide();
		}
	}

	public override void Back()
	{
		// Only one navigation may be queued, so after a rules click, Back has no effect until
		// expectedRunnable is cleared.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = ToTnmtPreviewWindow;
			Hide();
		}
	}

	private void ToTnmtPreviewWindow()
	{
		MainSceneWindowManager.instance.tnmtPreviewWindow.Show();
	}

	private void ToTournamentRuleWindow()
	{
		MainSceneWindowManager.instance.tournamentRulesWindow.Show(TournamentRulesWindow.show_from_tnmt_rounds_window);
	}
}
