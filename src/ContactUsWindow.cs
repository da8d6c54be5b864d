/*
 * Support-message window. Show clears the input and scales the frame in. Send works only when the
 * window is touchable and the text is not blank; it then opens the waiting window for the support
 * request and sends the text.
 */
using UnityEngine;

/// <summary>
/// The player writes a message to support; the reply is shown by ContactUsInfo.
/// </summary>
public class ContactUsWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIInput contentInput;
	public GameObject sendBtnGo;
	public GameObject closeBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(sendBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			contentInput.value = string.Empty;
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		}
	}

	private void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			JustHide();
		}
		else if (go == sendBtnGo && IsWindowTouchable() && contentInput.value.Trim().Length > 0)
		{
			MainSceneWindowManager.instance.waitingServerRespWindow.Show((int) MessageCode.cs_support_req);
			NetMgr.Instance().SendMsgHandle.SupportRequest(contentInput.value);
		}
	}

	public void JustHide()
	{
		// Setting expectedRunnable to a no-op marks a hide in progress, so repeated close taps or
		// Back start only one hide tween.
		if (expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			if (IsHideAble())
			{
				BaseHide();
				DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
			}
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable())
		{
			JustHide();
		}
	}
}
