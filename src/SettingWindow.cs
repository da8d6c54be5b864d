/*
 * Shows and hides a framed settings panel with a dark background tween, and sets the localized
 * title on each show. The close button routes to Back.
 */
using UnityEngine;

/// <summary>
/// The settings screen; the item history returns to it.
/// </summary>
public class SettingWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public GameObject closeBtnGo;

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
			// The title is read from I18N on every Show, so it follows the current language.
			titleLabel.text = I18NUtil.GetValue("setting_window_title");
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
			DoTweenUtil.BlackBgShowTween(blackBgWd);
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
			DoTweenUtil.BlackBgHideTween(blackBgWd);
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
		// A pending expectedRunnable means a hide is already running, so repeated taps during the
		// tween are ignored.
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
