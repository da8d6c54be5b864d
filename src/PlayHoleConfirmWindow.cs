/*
 * A confirmation dialog shown before playing a tournament hole. Its title shows the holes played
 * against the maximum for the last signed-up tournament's type, and it shows the entry fee and
 * prize from the 9-hole vs-mode config at the player's current grade. Show fills the labels and
 * then starts the frame and background tweens. Close, Back and Ready each set expectedRunnable
 * before calling Hide, and no further button handling happens while it is non-null. On Ready, a
 * player with too few coins gets a buy-coins confirmation; otherwise this window hides and the
 * grade info window is asked to move on to the match window.
 */
using UnityEngine;
using DG.Tweening;
using System;
using com.golf.proto;

public class PlayHoleConfirmWindow : BaseWindow
{
	public GameObject blackBgGo;
	public GameObject infoFrameGo;
	
	public GameObject closeBtnGo;
	public GameObject readyBtnGo;
	
	public UILabel readyLabel;
	
	public UILabel windowTitleLabel;
	public UILabel singleMatchLabel;
	
	public UILabel feePerGameKeyLabel;
	public UILabel feePerGameValueLabel;
	public UILabel winPerGameKeyLabel;
	public UILabel winPerGameValueLabel;
	
	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(readyBtnGo).onClick = OnClickBtn;
	}
	
	public void Show()
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnimation();
		}
	}
	
	private void InitWindow()
	{
		InitBaseWindow();
		InitWindowText();
		SetPlayHole();
		SetFee();
	}
	
	public void InitWindowText()
	{
		singleMatchLabel.text = I18NUtil.GetValue("tnmt_single_match_coin");
		feePerGameKeyLabel.text = I18NUtil.GetValue("play_hole_cfm_wd_fee_key");
		winPerGameKeyLabel.text = I18NUtil.GetValue("play_hole_cfm_wd_win_key");
		readyLabel.text = I18NUtil.GetValue("btn_ready");
	}
	
	private void SetPlayHole()
	{
		// The title uses the last signed-up tournament state, while the Ready handler checks
		// GetCurrentTournamentState instead.
		CCTournamentState ccTournamentState = TournamentInfo.GetLastSignUpTnmtState();
		int tnmtGameCnt = TnmtTypeCfgData.GetData(ccTournamentState.Type).m_MaxHoleNum;
		// Builds the progress text from the played count (AllCnt) and the type's m_MaxHoleNum, for
		// example 3 and 9.
		string playHoleStr = StringUtil.GetNumProgress(ccTournamentState.AllCnt, tnmtGameCnt);
		windowTitleLabel.text = I18NUtil.GetValue("play_hole_cfm_wd_play_hole_Pnum", playHoleStr);
	}
	
	
	private void SetFee()
	{
		int grade = TournamentInfo.GetTournamentStatus().Grade;
		// The 9-hole unlock config is used whatever the tournament type, and OnClickBtn repeats
		// this same lookup. The fee shown therefore matches the fee checked against the player's
		// coins.
		VsModeCfgData data = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, grade);
		long fee = data.GetEntryFeeCoin();
		feePerGameValueLabel.text = StringUtil.GetNumberWithKMB(fee);
		long winValue = data.GetPrizeCoin();
		winPerGameValueLabel.text = StringUtil.GetNumberWithKMB(winValue);
	}
	
	public void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnimation();
		}
	}
	
	private void PlayWindowShowAnimation()
	{
		// Only the frame tween has a completion callback, so the appearing state ends when the
		// frame animation ends. The background fade is left to run alongside it.
		DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishInfoFrameShowAnim);
		DoTweenUtil.BlackBgShowTween(blackBgGo.GetComponent<UIWidget>());
	}
	
	private void PlayWindowHideAnimation()
	{
		DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishInfoFrameHideAnim);
		DoTweenUtil.BlackBgHideTween(blackBgGo.GetComponent<UIWidget>());
	}
	
	void Update()
	{
		
	}
	
	private void OnFinishInfoFrameShowAnim()
	{
		OnFinishAppearing();
	}

	private void OnFinishInfoFrameHideAnim()
	{
		OnFinishDisappearing();
	}
	
	/// <summary>
	/// Each branch checks that expectedRunnable is null before acting and then sets it. A second
	/// click during the hide animation therefore does nothing.
	/// </summary>
	private void OnClickBtn(GameObject go)
	{
		if(go == closeBtnGo)
		{
			if (expectedRunnable == null) {
				expectedRunnable = NullExpectedRunnable;
				Hide();
			}
		}
		else if(go == readyBtnGo)
		{
			CCTournamentState ccTnmtState = TournamentInfo.GetCurrentTournamentState();
			if(TournamentInfo.IsPlayHoleAble(ccTnmtState))
			{
				int grade = TournamentInfo.GetTournamentStatus().Grade;
				VsModeCfgData entryMatchItem = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, grade);
				long fee = entryMatchItem.GetEntryFeeCoin();
				// For example, 400 coins against a 500 fee takes the shop path.
				if(UserInfo.baseData.Coin < fee)
				{
					if (expectedRunnable == null) {
						// The pay reason is only staged here. ToShopWindowCoin copies it to
						// ShopInfo.payReason if the player accepts the prompt.
						ShopInfo.payReasonToConfirm = PayReasonType.payhole;
						expectedRunnable = ToShopConfirmWindow;
						Hide();
					}
					// Returns even when a follow-up is already pending, so an underfunded click
					// never falls through to the match path.
					return;
				}
				
				if (expectedRunnable == null) {
					expectedRunnable = NullExpectedRunnable;
					Hide();
					// Moving to the match window is requested right away, not deferred through
					// expectedRunnable.
					MainSceneWindowManager.instance.tnmtGradeInfoWindow.HideToMatchWindow();
				}
			}
			else
			{
				if (expectedRunnable == null) {
					expectedRunnable = NullExpectedRunnable;
					Hide();
				}
			}
		}
	}
	
	private void ToShopConfirmWindow()
	{
		string title = I18NUtil.GetValue("confirm_window_title_to_buy_coin");
		string content = I18NUtil.GetValue("confirm_window_content_to_buy_coin");
		// ToShopWindowCoin is passed as the confirm window's accept callback.
		MainSceneWindowManager.instance.confirmWindowEx.Show(title, content, ToShopWindowCoin);
	}
	
	public void ToShopWindowCoin()
	{
		ShopInfo.payReason = ShopInfo.payReasonToConfirm;
		
		MainSceneWindowManager.instance.tnmtPreviewWindow.HideToShopCoinWindow();
	}
	
	public override void Back()
	{
		// Back is ignored while a follow-up is pending or the window is not touchable. base.Back
		// runs before this window starts hiding.
		if(expectedRunnable == null && IsWindowTouchable())
		{
			base.Back();
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
