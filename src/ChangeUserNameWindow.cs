using System;
using UnityEngine;

/// <summary>
/// Renames the player (issue 6 writes the window); only the members the account and item replies call.
/// </summary>
public class ChangeUserNameWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIInput nameInput;

	public void Show(string name)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			nameInput.value = name;
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		}
	}

	public void HideToChangeSucWindow(Action action)
	{
		if (IsHideAble())
		{
			expectedRunnable = action;
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
		}
	}
}
