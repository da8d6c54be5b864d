/*
 * Shows one mail and lets the player claim its attachment. Show fills the labels and opens the
 * frame with a tween. A claim click shows the waiting overlay and sends the claim request, and
 * OnReceiveMailRewardResp then checks again whether the claim button stays. Closing hides the
 * window and, when the mail list is on screen, has the list fetch its mail info again.
 */
using System.Collections.Generic;
using com.golf.proto;
using UnityEngine;

/// <summary>
/// One mail opened from the mail list: title, content and, while its attachment is unclaimed, the
/// button that claims it (the content tells what is attached).
/// </summary>
public class MailContentWindow : BaseWindow
{
	public Transform animNodeTf;
	public UILabel titleLabel;
	public UILabel contentLabel;
	public GameObject closeBtnGo;
	public GameObject receiveBtnGo;

	private ExMailItemLocal exMailItem;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(receiveBtnGo).onClick = OnClickBtn;
	}

	public void Show(ExMailItemLocal item)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow(item);
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		}
	}

	private void InitWindow(ExMailItemLocal item)
	{
		InitBaseWindow();
		exMailItem = item;
		titleLabel.text = item.Item.Title;
		contentLabel.text = item.Item.Content;
		UpdateReceiveBtn();
	}

	private void UpdateReceiveBtn()
	{
		// The button is shown only while MailInfo.HasRewardToReceive is true for the stored mail;
		// this check runs on opening and after each claim response.
		NGUITools.SetActive(receiveBtnGo, MailInfo.HasRewardToReceive(exMailItem));
	}

	public void OnReceiveMailRewardResp(CCHandleMailsResponse resp)
	{
		UpdateReceiveBtn();
	}

	private void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			Back();
		}
		else if (go == receiveBtnGo && IsWindowTouchable())
		{
			List<long> ids = new List<long>();
			ids.Add(exMailItem.Item.MailId);
			MainSceneWindowManager.instance.waitingServerRespWindow.Show(RalvilorConfigure.MsgType.GET_USER_HANDLE_MAIL);
			NetMgr.Instance().SendMsgHandle.HandleMailRequest(Var.HANDLE_MAILS_TYPE_GET_ATTACHMENT, exMailItem.Item.MailId, ids);
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			// While expectedRunnable is set, a repeated Back does nothing, so the hide starts only
			// once.
			expectedRunnable = NullExpectedRunnable;
			if (IsHideAble())
			{
				BaseHide();
				DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
			}
		}
	}

	private void OnFinishWindowHideAnim()
	{
		OnFinishDisappearing();
		// The rows of the list show the new read and claimed states.
		if (MainSceneWindowManager.instance.mailListWindow.IsInNormalDisplay())
		{
			MainSceneWindowManager.instance.mailListWindow.CheckGetMailInfo();
		}
	}
}
