/*
 * Shows the upgrade version of the wind and speed tip, with the same show, hide and continue flow
 * as the first-time tip but different text keys. Show requires IsShowAble and then runs BaseShow,
 * the text refresh and the tweens, in that order. The frame tween's completion triggers
 * OnFinishAppearing or OnFinishDisappearing. Continue and Back both hide this window and forward
 * to HideToMatchingWindow on the individual match choose window.
 */
using UnityEngine;
using UnityEngine.UI;
using com.golf.proto;
using com.golf.proto.Constant;
using DG.Tweening;

public class SceneAttrUpgradeTipWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;

	public UILabel windowTitleLabel;

	public UILabel windNameLabel;
	public UILabel windDescLabel;
	public UILabel speedNameLabel;
	public UILabel speedDescLabel;

	public GameObject continueBtnGo;
	public UILabel continueLabel;

	protected override void Awake()
	{
		base.Awake();

		// Registered once when the component wakes, before the first Show.
		UIEventListener.Get(continueBtnGo).onClick = OnClickBtnGo;
	}

	public override void Start()
	{
		base.Start();
	}

	private void InitWindow()
	{
		InitBaseWindow();

		// The shared base setup runs before the labels are filled.
		InitWindowText();
	}

	private void InitWindowText()
	{
		windowTitleLabel.text = I18NUtil.GetValue("scene_attr_upgrade_tip_wd_title");

		windNameLabel.text = I18NUtil.GetValue("scene_attr_upgrade_tip_wd_wind");
		windDescLabel.text = I18NUtil.GetValue("scene_attr_upgrade_tip_wd_wind_desc");
		speedNameLabel.text = I18NUtil.GetValue("scene_attr_upgrade_tip_wd_speed");
		speedDescLabel.text = I18NUtil.GetValue("scene_attr_upgrade_tip_wd_speed_desc");

		continueLabel.text = I18NUtil.GetValue("btn_continue");
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			// Text is reloaded on every successful Show.
			InitWindow();
			PlayWindowShowAnim();
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}

	public override void HideWithAction(System.Action action)
	{
		// Keeps the first pending action; a second call only triggers Hide again.
		if (expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
	}

	private void PlayWindowShowAnim()
	{
		// This tween's callback is the only path to OnFinishAppearing.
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

	public void OnClickBtnGo(GameObject go)
	{
		if (go == continueBtnGo)
		{
			// The placeholder blocks Back and HideWithAction from acting again while this hide is
			// in progress.
			expectedRunnable = NullExpectedRunnable;
			Hide();

			// Runs immediately after Hide is started, without waiting for the hide animation.
			MainSceneWindowManager.instance.individualMatchChooseWindow.HideToMatchingWindow();
		}
	}

	public override void Back()
	{
		// Back is ignored while any action is pending or touches are disabled.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();

			MainSceneWindowManager.instance.individualMatchChooseWindow.HideToMatchingWindow();
		}
	}
}
