/*
 * Shows and hides a window with a frame tween and a black-background tween from DoTweenUtil. Show
 * runs only when IsShowAble allows it, then runs BaseShow, initialises the window and starts the
 * tweens. The frame tween's callback calls OnFinishAppearing. Hide mirrors this and ends in
 * OnFinishDisappearing.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class CommonWindowMethod : BaseWindow {

	public Transform animNodeTf;
	public UIWidget blackBgWd;

	public override void Start () {
		base.Start ();
	}

	void InitWindow() {
		InitBaseWindow ();
		InitWindowText ();
	}

	void InitWindowText() {
	}

	public void Show() {
		if (IsShowAble ()) {
			BaseShow ();
			InitWindow ();
			PlayWindowShowAnim ();
		}
	}

	void Hide() {
		if (IsHideAble ()) {
			BaseHide ();
			PlayWindowHideAnim ();
		}
	}

	public override void HideWithAction(Action action) {
		// The action is stored only if nothing is already queued, so while one is pending a second
		// call keeps the first action and just calls Hide again.
		if (expectedRunnable == null) {
			expectedRunnable = action;
		}
		Hide ();
	}

	void PlayWindowShowAnim() {
		DoTweenUtil.FrameShowTween (animNodeTf, new TweenCallback(OnFinishWindowShowAnim), false);
		DoTweenUtil.BlackBgShowTween (blackBgWd, false);
	}

	void OnFinishWindowShowAnim() {
		OnFinishAppearing ();
	}

	void PlayWindowHideAnim() {
		DoTweenUtil.FrameHideTween (animNodeTf, new TweenCallback(OnFinishWindowHideAnim));
		DoTweenUtil.BlackBgHideTween (blackBgWd);
	}

	void OnFinishWindowHideAnim() {
		OnFinishDisappearing ();
	}
}
