/*
 * A confirm dialog with a title, content text, one labelled button and a close button, both
 * handled by the same click path. Each Show overload fills the labels, stores two callbacks and
 * tweens in the background and the info frame. The two-action overload takes the button text from
 * I18NUtil's "ok_btn" value. A click stores finishHideAction in expectedRunnable, starts the hide
 * and then calls hideAction right away. The frame's hide tween ends in OnFinishDisappearing.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class ConfirmWindow : BaseWindow {

	public GameObject blackBgGo;
	public GameObject infoFrameGo;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public GameObject closeBtnGo;
	public GameObject okBtnGo;
	public UILabel okBtnLabel;

	Action hideAction = null;
	Action finishHideAction = null;

	public override void Start() {
		base.Start ();
		UIEventListener.Get (closeBtnGo).onClick = OnClickBtn;
		UIEventListener.Get (okBtnGo).onClick = OnClickBtn;
	}

	public void Show(string titleText, string contentText) {
		Show (titleText, contentText, null, null);
	}

	public void Show(string titleText, string contentText, Action hideAction, Action finishHideAction) {
		if (IsShowAble ()) {
			BaseShow ();
			InitWindow (titleText, contentText, I18NUtil.GetValue ("ok_btn"), hideAction, finishHideAction);
			PlayWindowShowAnimation ();
		}
	}

	public void Show(string titleText, string contentText, string btnLabelText, Action hideAction = null, Action finishHideAction = null) {
		if (IsShowAble ()) {
			BaseShow ();
			InitWindow (titleText, contentText, btnLabelText, hideAction, finishHideAction);
			PlayWindowShowAnimation ();
		}
	}

	public void Hide() {
		if (IsHideAble ()) {
			BaseHide ();
			PlayWindowHideAnimation ();
		}
	}

	void InitWindow(string titleText, string contentText, string btnText, Action hideAction, Action finishHideAction) {
		InitBaseWindow ();
		titleLabel.text = titleText;
		contentLabel.text = contentText;
		okBtnLabel.text = btnText;

		// Null callbacks are replaced with NullExpectedRunnable, so a window shown without
		// callbacks still has non-null ones stored.
		this.hideAction = hideAction;
		if (this.hideAction == null) {
			this.hideAction = NullExpectedRunnable;
		}

		this.finishHideAction = finishHideAction;
		if (this.finishHideAction == null) {
			this.finishHideAction = NullExpectedRunnable;
		}
	}

	void PlayWindowShowAnimation() {
		DoTweenUtil.BlackBgShowTween (blackBgGo.GetComponent<UIWidget>(), false);
		DoTweenUtil.FrameShowTween (infoFrameGo.transform, new TweenCallback (OnFinishInfoFrameShowAnim), false);
	}

	void PlayWindowHideAnimation() {
		DoTweenUtil.BlackBgHideTween (blackBgGo.GetComponent<UIWidget> ());
		DoTweenUtil.FrameHideTween (infoFrameGo.transform, new TweenCallback (OnFinishInfoFrameHideAnim));
	}

	void Update () {

	}

	void OnFinishInfoFrameShowAnim() {
		OnFinishAppearing ();
	}

	void OnFinishInfoFrameHideAnim() {
		OnFinishDisappearing ();
	}

	void OnClickBtn(GameObject go) {
		if (go == closeBtnGo || go == okBtnGo) {
			// A set expectedRunnable means a hide is already queued, so further clicks on either
			// button do nothing until it is cleared.
			if (expectedRunnable == null) {
				expectedRunnable = finishHideAction;
				Hide ();
				// hideAction runs as soon as the hide starts, before the tween ends.
				// finishHideAction is only placed in expectedRunnable.
				if (hideAction != null) {
					hideAction ();
				}
			}
		}
	}

	/// <summary>
	/// The empty override does not call base.Back, so the base back behaviour never runs for this
	/// window.
	/// </summary>
	public override void Back() {
	}
}
