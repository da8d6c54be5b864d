/*
 * A popup showing another account's cup count, name and avatar, asking whether to load that
 * account. Show, when allowed, fills the labels and avatar from the given user data and then plays
 * the frame and background show tweens. Both buttons and Back store an action in expectedRunnable
 * and then call Hide, which plays the hide tweens.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class AccountUsedWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public GameObject avatarNodeParent;
	/// <summary>
	/// Created on first show only and reused by later shows.
	/// </summary>
	AvatarNodeSc avatarNodeSc;
	public UILabel cupLabel;
	public UILabel playerNameLabel;
	public UILabel descLabel;
	public GameObject notNowBtnGo;
	public UILabel notNowLabel;
	public GameObject loadBtnGo;
	public UILabel loadLabel;

	com.golf.proto.CCSimpleUserData sUserData;



	protected override void Awake()
	{
		base.Awake();

		UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
		UIEventListener.Get(loadBtnGo).onClick = OnClickBtnGo;
	}

	// Use this for initialization
	public override void Start()
	{
		base.Start();
	}

	private void InitWindow(com.golf.proto.CCSimpleUserData sUserData)
	{
		InitBaseWindow();

		// Must be stored before UpdateAvatar, which reads this field.
		this.sUserData = sUserData;
		cupLabel.text = StringUtil.GetNumberWithKMB(sUserData.Cup);
		playerNameLabel.text = sUserData.Name;

		InitAvatar();
		UpdateAvatar();

		InitWindowText();
	}

	private void InitWindowText()
	{
		titleLabel.text = I18NUtil.GetValue("account_used_window_title");
		descLabel.text = I18NUtil.GetValue("account_used_window_desc");
		notNowLabel.text = I18NUtil.GetValue("btn_not_now");
		loadLabel.text = I18NUtil.GetValue("btn_load");
	}

	public void Show(com.golf.proto.CCSimpleUserData sUserData)
	{
		if (IsShowAble()) {
			BaseShow();

			InitWindow(sUserData);
			PlayWindowShowAnim();
		}
	}

	public void Hide()
	{
		if (IsHideAble()) {
			BaseHide();

			PlayWindowHideAnim();
		}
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

	public void OnClickBtnGo(GameObject go)
	{
		if (go == notNowBtnGo) {
			// A click while an action is already stored does nothing, so a double tap cannot store
			// or hide twice.
			if (expectedRunnable == null) {
				expectedRunnable = new Action(NullExpectedRunnable);

				Hide();
			}
		}
		else if (go == loadBtnGo) {
			if (expectedRunnable == null) {
				expectedRunnable = new Action(ToRecoverAccountMenu);

				Hide();

				// Loading also hides the bind-account menu window directly, alongside this popup.
				MainSceneWindowManager.instance.bindAccountMenuWindow.JustHide();
			}
		}
	}

	#region Avatar
	private void InitAvatar()
	{
		if (!avatarNodeSc) {
			avatarNodeSc = AvatarMgr.Instance.GenAvatarNode();
			NGUIUtil.InitAddChild(avatarNodeParent, avatarNodeSc.gameObject);
			// Scales the avatar so its default texture height matches the parent widget height,
			// e.g. parent 120 and texture 240 give scale 0.5 on every axis.
			float avatarSize = avatarNodeParent.GetComponent<UIWidget>().height * 1f;
			float scale = avatarSize / avatarNodeSc.defaultAvatarTex.height;
			avatarNodeSc.gameObject.transform.localScale = new Vector3(scale, scale, scale);
		}
	}

	private void UpdateAvatar()
	{
		// Does nothing if no avatar node exists.
		if (avatarNodeSc) {
			avatarNodeSc.UpdateInfo(sUserData, true);
		}
	}
	#endregion

	#region to
	private void ToRecoverAccountMenu()
	{
		MainSceneWindowManager.instance.recoverAccountMenuWindow.Show();
	}
	#endregion

	public override void Back()
	{
		// Back is ignored while the window is not touchable or an action is already pending,
		// matching the button guard.
		if (IsWindowTouchable() && expectedRunnable == null) {
			base.Back();
			
			expectedRunnable = new Action(NullExpectedRunnable);

			Hide();
		}
	}
}
