/*
 * A modal confirm dialog with a title, a message, an OK button and a close button, shown and
 * hidden through the inherited show and hide gates with tweened background and frame animations.
 * Show fills the labels and stores two callback pairs. OK, close and Back each run their pair's
 * immediate callback right after Hide starts, and put the pair's finish callback in
 * expectedRunnable.
 */
using System;
using UnityEngine;

public class ConfirmWindowEx : BaseWindow
{
	public GameObject blackBgGo;
	public GameObject infoFrameGo;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public GameObject closeBtnGo;
	public GameObject okBtnGo;
	public UILabel okBtnLabel;
	/// <summary>
	/// OnClickBtn runs this right after Hide on OK, while the Finish variant goes into
	/// expectedRunnable instead. The cancel pair works the same way for close and Back.
	/// </summary>
	System.Action okHideAction;
	System.Action okFinishHideAction;
	System.Action cancelHideAction;
	System.Action cancelFinishHideAction;

	public override void Start ()
	{
		base.Start ();
		// Both buttons share one handler, which tells them apart by the clicked GameObject.
		UIEventListener.Get( closeBtnGo).onClick = OnClickBtn;
		UIEventListener.Get( okBtnGo).onClick = OnClickBtn; 
	}
	public void Show(string titleText, string contentText
		, System.Action okHideAct = null, System.Action okFinishHideAct = null, System.Action cancelHideAct = null, System.Action cancelFinishHideAct = null)
	{
		// Uses the localized "ok_btn" text as the button label and delegates to the overload
		// below.
		Show( titleText,  contentText, I18NUtil.GetValue("ok_btn"), okHideAct, okFinishHideAct, cancelHideAct, cancelFinishHideAct);
	}

	public void Show(string titleText, string contentText, string btnLabelText
		, System.Action okHideAct = null, System.Action okFinishHideAct = null, System.Action cancelHideAct = null, System.Action cancelFinishHideAct = null)
	{
		if (IsShowAble()) 
		{
			BaseShow ();
			InitWindow (titleText, contentText, btnLabelText, okHideAct, okFinishHideAct, cancelHideAct, cancelFinishHideAct);
			PlayWindowShowAnimation ();
		}
	}
	public void Hide()
	{
		if (IsHideAble ()) 
		{
			BaseHide ();
			PlayWindowHideAnimation ();
		}
	}
	void InitWindow(string titleText, string contentText, string btnText, System.Action okHideAct, System.Action okFinishHideAct, System.Action cancelHideAct, System.Action cancelFinishHideAct)
	{
		InitBaseWindow ();
		titleLabel.text = titleText;
		contentLabel.text = contentText;
		okBtnLabel.text = btnText;
		okHideAction = okHideAct;
		// Each null callback is replaced with NullExpectedRunnable, so none of the four fields is
		// null after InitWindow.
		if (okHideAction == null)
			okHideAction = new System.Action (NullExpectedRunnable);
		okFinishHideAction = okFinishHideAct;
		if (okFinishHideAction == null)
			okFinishHideAction = new System.Action (NullExpectedRunnable);
		cancelHideAction = cancelHideAct;
		if (cancelHideAction == null)
			cancelHideAction = new System.Action (NullExpectedRunnable);
		cancelFinishHideAction = cancelFinishHideAct;
		if (cancelFinishHideAction == null)
			cancelFinishHideAction = new System.Action (NullExpectedRunnable);
	}
	void PlayWindowShowAnimation()
	{
		DoTweenUtil.BlackBgShowTween (blackBgGo.GetComponent<UIWidget>(), false);
		DoTweenUtil.FrameShowTween (infoFrameGo.transform, OnFinishInfoFrameShowAnim, false);
	}
	void PlayWindowHideAnimation()
	{
		DoTweenUtil.BlackBgHideTween (blackBgGo.GetComponent<UIWidget>());
		DoTweenUtil.FrameHideTween (infoFrameGo.transform, OnFinishInfoFrameHideAnim);
	}
	void Update ()
	{

	}
	void OnFinishInfoFrameShowAnim()
	{
		OnFinishAppearing ();
	}
	void OnFinishInfoFrameHideAnim()
	{
		OnFinishDisappearing ();
	}
	void OnClickBtn(GameObject go)
	{
		if (go == okBtnGo) {
			// Acts only when no finish callback is pending. The OK finish callback is stored
			// before Hide, and the immediate OK callback runs after Hide has started.
			if (expectedRunnable == null) {
				expectedRunnable = okFinishHideAction;
				Hide ();
				if (okHideAction != null)
					okHideAction ();
			}
		} else if (go == closeBtnGo) {
			if (expectedRunnable == null) {
				expectedRunnable = cancelFinishHideAction;
				Hide ();
				if (cancelHideAction != null)
					cancelHideAction ();
			}
		}
	}
	public override void Back()
	{
		// Back also requires IsWindowTouchable and calls base.Back before hiding. It then follows
		// the same path as the close button.
		if (expectedRunnable == null && IsWindowTouchable () == true) 
		{
			base.Back ();
			expectedRunnable = cancelFinishHideAction;
			Hide ();
			if (cancelHideAction != null)
				cancelHideAction ();
		}
	}
}
