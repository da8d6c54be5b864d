/*
 * Edits the player's name in a text field and checks it locally before sending a rename request
 * that uses the change-name item; a failed check only changes the tip label. After sending, the
 * window stays open behind the waiting window, and HideToChangeSucWindow later closes it with a
 * follow-up action.
 */
using System;
using UnityEngine;

/// <summary>
/// Renames the player with a rename card: the name may hold at most 12 characters and no banned
/// word; the server's answer comes to ChangeItemInfo.
/// </summary>
public class ChangeUserNameWindow : BaseWindow
{
	public const int name_max_length = 12;

	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel titleLabel;
	public UIInput nameInput;
	public UILabel tipLabel;
	public GameObject okBtnGo;
	public GameObject closeBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	public void Show(string name)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			titleLabel.text = I18NUtil.GetValue("change_name_window_title");
			tipLabel.text = string.Empty;
			nameInput.value = name;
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

	public void HideToChangeSucWindow(Action action)
	{
		// Replaces any pending action, unlike Back, which acts only when none is set.
		expectedRunnable = action;
		Hide();
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			Back();
		}
		else if (go == okBtnGo)
		{
			// Trimmed first, so "  Tom  " is checked and sent as "Tom" (3 characters), and spaces
			// alone count as empty.
			string name = nameInput.value.Trim();
			if (name.Length == 0 || name.Length > name_max_length)
			{
				tipLabel.text = I18NUtil.GetValue("change_name_fail_too_length_Plen", name_max_length);
			}
			else if (BannedWordsUtil.HasBannedWord(name))
			{
				tipLabel.text = I18NUtil.GetValue("change_name_fail_banned_word");
			}
			else
			{
				NetMgr.Instance().SendMsgHandle.ChangeItemRequest(ItemId.change_item_name, name);
				// The waiting window is keyed by the request's message code.
				MainSceneWindowManager.instance.waitingServerRespWindow.Show((int)MessageCode.cs_change_item_req);
			}
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
