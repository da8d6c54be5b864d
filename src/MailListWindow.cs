/*
 * Shows a scrolling list of mail entries and fetches the mail data from the server first if it has
 * not arrived yet. Awake builds seven pooled rows and hooks OnInitializeItem, which fills each row
 * from MailInfo by index. Show runs InitWindow and then the open tween. CheckGetMailInfo either
 * draws the list at once or sends a request, and OnReceiveMailInfo draws it when the reply comes.
 * Delete-all asks for confirmation, removes the deletable mails locally, notifies the server and
 * redraws.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MailListWindow : BaseWindow
{
		public Transform animNodeTf;
		public UIScrollView scrollView;
		public GameObject mailItemPfb;
		public GameObject itemContainer;
		private UIWrapContentEx wrapContentEx;
		public UILabel mailTipLabel;
		public GameObject closeBtnGo;
		public GameObject delAllBtnGo;
		public UILabel titleLabel;
		public UILabel delLabel;
		private UIWidget allItemRectWidget;
		public GameObject refreshContentGo;
		
	public MailListWindow()
	{
	}
	
	protected override void Awake()
	{
		base.Awake();
		// Each pooled row gets the scroll view on its drag component, so dragging on a row scrolls
		// the list.
		for (int i = 0; i < 7; i++)
		{
			GameObject temp = NGUITools.AddChild(this.itemContainer, this.mailItemPfb);
			temp.GetComponent<UIDragScrollView>().scrollView = this.scrollView;
		}
		this.wrapContentEx = this.itemContainer.GetComponent<UIWrapContentEx>();
		this.wrapContentEx.onInitializeItem = new UIWrapContentEx.OnInitializeItem(this.OnInitializeItem);
		// UpdateAllItemRect sizes this empty widget to span the height of every mail, not just the
		// seven pooled rows.
		GameObject allItemRect = new GameObject("AllItemRect");
		NGUIUtil.InitAddChild(this.itemContainer.transform.parent.gameObject, allItemRect);
		this.allItemRectWidget = allItemRect.AddComponent<UIWidget>();
		this.allItemRectWidget.pivot = UIWidget.Pivot.Top;
	}
	
	public override void Start()
	{
		base.Start();
		UIEventListener.Get(this.closeBtnGo).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
		UIEventListener.Get(this.delAllBtnGo).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn);
	}
	
	public void Show()
	{
		if (this.IsShowAble())
		{
			this.BaseShow();
			this.InitWindow();
			this.PlayWindowShowAnim();
		}
	}
	
	public void InitWindow()
	{
		this.InitBaseWindow();
		this.InitDefaultText();
		this.CheckGetMailInfo();
	}
	
	private void InitDefaultText()
	{
		this.titleLabel.text = I18NUtil.GetValue("mail_window_title");
		this.delLabel.text = I18NUtil.GetValue("del_btn");
	}
	
	public void CheckGetMailInfo()
	{
		if (MailInfo.HasReceiveMailInfo())
		{
			NGUITools.SetActive(this.refreshContentGo, false);
			this.UpdateMailList();
		}
		else
		{
			// Until the reply arrives, the list and the empty tip stay hidden and delete-all stays
			// disabled; OnReceiveMailInfo then hides the refresh indicator.
			NetMgr.Instance().SendMsgHandle.GetMailRequest();
			NGUITools.SetActive(this.itemContainer, false);
			NGUITools.SetActive(this.mailTipLabel.gameObject, false);
			NGUITools.SetActive(this.refreshContentGo, true);
			this.SetDelAllBtnEnable(false);
		}
	}
	
	private void UpdateMailList()
	{
		int count = MailInfo.GetMailCount();
		if (count > 0)
		{
			NGUITools.SetActive(this.itemContainer, true);
			// Indices run from -(count-1) to 0. For example, 3 mails give -2..0, and
			// OnInitializeItem maps them back to mails 2..0 with Abs.
			this.wrapContentEx.Init(-(count - 1), 0);
			this.UpdateAllItemRect();
			this.scrollView.ResetPosition();
			NGUITools.SetActive(this.mailTipLabel.gameObject, false);
			this.SetDelAllBtnEnable(true);
		}
		else
		{
			NGUITools.SetActive(this.itemContainer, false);
			NGUITools.SetActive(this.mailTipLabel.gameObject, true);
			this.mailTipLabel.text = I18NUtil.GetValue("no_email");
			this.SetDelAllBtnEnable(false);
		}
	}
	
	private void UpdateAllItemRect()
	{
		this.allItemRectWidget.pivot = UIWidget.Pivot.Top;
		float itemContainerScale = this.itemContainer.transform.localScale.y;
		// The widget is top-pivoted and placed half an item above the container's position, which
		// lines its top edge up with the first row's top.
		this.allItemRectWidget.transform.localPosition = this.itemContainer.transform.localPosition + new Vector3(0f, this.wrapContentEx.itemSize / 2 * itemContainerScale, 0f);
		this.allItemRectWidget.transform.localScale = Vector3.one;
		this.allItemRectWidget.width = (int)this.scrollView.panel.width;
		// Height is the index span times itemSize times the container's y scale. For example,
		// range -2..0 with itemSize 100 at scale 1 gives 3 × 100 = 300.
		this.allItemRectWidget.height = Mathf.RoundToInt((this.wrapContentEx.maxIndex - this.wrapContentEx.minIndex + 1) * this.wrapContentEx.itemSize * itemContainerScale);
	}

	private void SetDelAllBtnEnable(bool value)
	{
		if (value)
		{
			NGUIUtil.SetBtnEnable(this.delAllBtnGo.collider);
		}
		else
		{
			NGUIUtil.SetBtnDisable(this.delAllBtnGo.collider);
		}
	}
	
	public void OnReceiveMailInfo()
	{
		NGUITools.SetActive(this.refreshContentGo, false);
		this.UpdateMailList();
	}
	
	public void Hide()
	{
		if (this.IsHideAble())
		{
			this.BaseHide();
			this.PlayWindowHideAnim();
		}
	}
	
	private void PlayWindowShowAnim()
	{
		// RebuildScrollView marks the scroll panel dirty so NGUI redraws its contents; it is
		// passed to both the show and hide tweens.
		DoTweenUtil.FrameShowTween(this.animNodeTf, new TweenCallback(this.OnFinishWindowShowAnim), new TweenCallback(this.RebuildScrollView), false);
	}
	
	private void OnFinishWindowShowAnim()
	{
		this.OnFinishAppearing();
	}
	
	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(this.animNodeTf, new TweenCallback(this.OnFinishWindowHideAnim), new TweenCallback(this.RebuildScrollView));
	}
	
	private void OnFinishWindowHideAnim()
	{
		this.OnFinishDisappearing();
	}
	
	private void RebuildScrollView()
	{
		this.scrollView.GetComponent<UIPanel>().SetDirty();
	}
	
	private void Update()
	{
	}
	
	public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		// realIndex is zero or negative given the Init range, so Abs yields the mail position; for
		// example, -4 becomes mail 4.
		int index = Mathf.Abs(realIndex);
		ExMailItemLocal item = MailInfo.GetExMailItem(index);
		MailItemSc mailItemSc = go.GetComponent<MailItemSc>();
		mailItemSc.UpdateInfo(item);
	}
	
	public void OnClickBtn(GameObject go)
	{
		if (go == this.closeBtnGo)
		{
			// While expectedRunnable is non-null, further close presses do nothing, so Hide runs
			// at most once per close.
			if (this.expectedRunnable == null)
			{
				this.expectedRunnable = new Action(this.NullExpectedRunnable);
				this.Hide();
			}
		}
		else if (go == this.delAllBtnGo)
		{
			IList<long> allDelAbleMails = MailInfo.GetAllDelAbleMails();
			// The confirmation only opens when at least one mail is deletable.
			if (allDelAbleMails.Count > 0)
			{
				string messageTitle = I18NUtil.GetValue("del_mail_window_title");
				string messageContent = I18NUtil.GetValue("del_all_mail_window_content");
				MainSceneWindowManager.instance.yesNoConfirmWindow.Show(messageTitle, messageContent, new Action(this.DelMailOkAction), new Action(this.DelMailCancelAction));
			}
		}
	}
	
	public override void Back()
	{
		// Back also requires the window to be touchable, and it shares the expectedRunnable guard
		// with the close button.
		if (this.IsWindowTouchable() && this.expectedRunnable == null)
		{
			this.expectedRunnable = new Action(this.NullExpectedRunnable);
			this.Hide();
		}
	}
	
	private void ToMainWindowRun()
	{
		MainSceneWindowManager.instance.gameMainWindow.Show();
	}
	
	private void DelMailOkAction()
	{
		// The list is read again at confirm time, so the deletion uses whatever is deletable when
		// the user confirms.
		IList<long> allDelAbleMails = MailInfo.GetAllDelAbleMails();
		if (allDelAbleMails.Count > 0)
		{
			// Removing the mails locally before UpdateMailList means the redraw counts the reduced
			// list.
			MailInfo.DelMail(allDelAbleMails);
			NetMgr.Instance().SendMsgHandle.HandleMailRequest(Var.HANDLE_MAILS_TYPE_DELETE, 0, allDelAbleMails);
			this.UpdateMailList();
		}
	}
	
	private void DelMailCancelAction()
	{
	}
}
