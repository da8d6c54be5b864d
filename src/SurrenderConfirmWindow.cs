/*
 * Asks the player to confirm leaving a PvP match and shows the entry-fee coins and the cups lost
 * for the current room's VS mode. The coin and cup groups are laid out so that together they sit
 * centred. The back button only closes the window, while the surrender button first sends a
 * quit-game request; both, like the Back key, set expectedRunnable to the no-op action before
 * Hide.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.golf.proto;

public class SurrenderConfirmWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public UILabel loseLabel;
	public Transform coinLeftTf;
	public UILabel coinNumLabel;
	/// <summary>
	/// Widths in local units: coinExtWidth and cupExtWidth are added to each group's number width,
	/// and coinCupSpan is the gap between the two groups.
	/// </summary>
	public int coinCupSpan = 20;
	public int coinExtWidth = 31;
	public Transform cupLeftTf;
	public UILabel cupNumLabel;
	public int cupExtWidth = 25;
	public UILabel confirmLabel;
	public GameObject backBtnGo;
	public UILabel backLabel;
	public GameObject surrenderBtnGo;
	public UILabel surrenderLabel;
	
	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(surrenderBtnGo).onClick = OnClickBtn;
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	private void InitWindow()
	{
		InitBaseWindow();
		InitWindowText();
		UpdateInfo();
	}
	
	public void UpdateInfo()
	{
		int curVsModeId = GolfPVPInfo.GetRoomStatus().VsModeId;
		VsModeCfgData cfgData = VsModeCfgData.GetDataById(curVsModeId);
		
		long entryCoin = cfgData.GetEntryFeeCoin();
		coinNumLabel.text = StringUtil.GetNumberWithComma(entryCoin).ToString();
		long loseCup = cfgData.GetLossCup();
		cupNumLabel.text = StringUtil.GetNumberWithComma(loseCup).ToString();
		
		// The text is assigned above, so printedSize measures the new numbers. With widths 31 + 60
		// + 20 + 25 + 40 = 176, the coin group starts at -88 and the cup group at -88 + 31 + 60 +
		// 20 = 23.
		float totalWidth = coinExtWidth + coinNumLabel.printedSize.x
			+ coinCupSpan + cupExtWidth + cupNumLabel.printedSize.x;
		Vector3 lp = coinLeftTf.localPosition;
		lp.x = -totalWidth / 2;
		coinLeftTf.localPosition = lp;
		lp = cupLeftTf.localPosition;
		lp.x = coinLeftTf.localPosition.x + coinExtWidth + coinNumLabel.printedSize.x + coinCupSpan;
		cupLeftTf.localPosition = lp;
	}
	
	private void InitWindowText()
	{
		titleLabel.text = I18NUtil.GetValue("surrender_confirm_wd_title");
		loseLabel.text = I18NUtil.GetValue("surrender_confirm_wd_lose");
		backLabel.text = I18NUtil.GetValue("btn_back");
		surrenderLabel.text = I18NUtil.GetValue("btn_surrender");
	}
	
	public void Show()
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnim();
		}
	}
	
	private void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}
	
	public override void HideWithAction(System.Action action)
	{
		// Keeps an action that is already pending, but hides in either case.
		if(expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
	}
	
	private void PlayWindowShowAnim()
	{
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);
		DoTweenUtil.BlackBgShowTween(blackBgWd, false);
	}
	
	private void OnFinishWindowShowAnim()
	{
		OnFinishAppearing();
	}
	
	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
		DoTweenUtil.BlackBgHideTween(blackBgWd);
	}
	
	private void OnFinishWindowHideAnim()
	{
		OnFinishDisappearing();
	}
	
	public void OnClickBtn(GameObject go)
	{
		if(go == backBtnGo)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
		else if(go == surrenderBtnGo)
		{
			// The quit request is sent before the window starts hiding.
			NetMgr.Instance().SendMsgHandle.QuitGameRequest();
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
	
	public override void Back()
	{
		// Ignored while another exit is pending or the window cannot be touched.
		if(expectedRunnable == null && IsWindowTouchable())
		{
			base.Back();
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
