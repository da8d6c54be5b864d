/*
 * A scrollable popup that lists exchanged reward items and runs a caller-supplied action when it
 * is claimed or dismissed. Awake builds six reusable rows that a wrap-content component recycles,
 * refilling each one through OnInitialItem as it scrolls into view. Show copies the item list,
 * sizes the scroll area, and plays the open tween. The claim button and Back both queue the close
 * action in expectedRunnable before hiding.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ExchangeResourceWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public GameObject fullScreenBgGo;
    public UILabel titleLabel;
    public UILabel descLabel;
    public UILabel exChangeLabel;
    public GameObject claimBtnGo;
    public UILabel claimBtnLabel;

    public GameObject exchangeRsItemPfb;
    public GameObject itemContainer;
    /// <summary>
    /// Recycles the rows created in Awake over the whole list, so only those rows exist however
    /// many items there are.
    /// </summary>
    private UIWrapContentEx wrapContentEx;
    public UIScrollView uiScrollView;
    /// <summary>
    /// Invisible widget sized to cover every row, not only the rows that currently exist.
    /// </summary>
    private UIWidget allItemRectWidget;

    private System.Action closeAction;
    private List<com.golf.proto.CCRewardItem> exchangeRsList = new List<com.golf.proto.CCRewardItem>();

    protected override void Awake()
    {
        base.Awake();

        wrapContentEx = itemContainer.GetComponent<UIWrapContentEx>();
        wrapContentEx.onInitializeItem = OnInitialItem;
        // Six rows are built once; scrolling refills them through OnInitialItem.
        for (int iter = 0; iter < 6; iter++)
        {
            GameObject item = NGUITools.AddChild(itemContainer, exchangeRsItemPfb);
            item.GetComponent<UIDragScrollView>().scrollView = uiScrollView;
        }

        GameObject child = new GameObject("AllItemRect");
        NGUIUtil.InitAddChild(itemContainer.transform.parent.gameObject, child);
        allItemRectWidget = child.AddComponent<UIWidget>();
        allItemRectWidget.pivot = UIWidget.Pivot.Top;

        UIEventListener.Get(claimBtnGo).onClick = OnClickBtnGo;
    }

    public override void Start()
    {
        base.Start();
    }

    private void OnInitialItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Indices run from -(count-1) to 0, so Abs turns them into list positions: with 3 items,
        // realIndex -2 reads exchangeRsList[2].
        int i = Mathf.Abs(realIndex);
        com.golf.proto.CCRewardItem info = exchangeRsList[i];
    
        ExchangeRsWindowItemSc comp = go.GetComponent<ExchangeRsWindowItemSc>();
        comp.UpdateInfo(info);
    }

    private void UpdateAllItemRect()
    {
        allItemRectWidget.pivot = UIWidget.Pivot.Top;
        
        float scaleY = itemContainer.transform.localScale.y;
        // Raises the top-pivoted rect by half a row, so its top edge lines up with the top of the
        // first row, which is centred on the container.
        allItemRectWidget.transform.localPosition = itemContainer.transform.localPosition + new Vector3(0, (wrapContentEx.itemSize / 2) * scaleY, 0);
        allItemRectWidget.transform.localScale = Vector3.one;

        allItemRectWidget.width = (int)uiScrollView.panel.width;
        // Spans every row: 10 items at itemSize 100 and scale 1 give minIndex -9, maxIndex 0, so
        // the height is 10 * 100 = 1000.
        allItemRectWidget.height = Mathf.RoundToInt((wrapContentEx.maxIndex - wrapContentEx.minIndex + 1) * wrapContentEx.itemSize * scaleY);
    }

    private void InitWindow(IList<com.golf.proto.CCRewardItem> pExchangeRsList, System.Action pCloseAction)
    {
        InitBaseWindow();
        InitWindowText();

        // Copies the items into the window's own list, so later changes to the caller's list do
        // not alter the rows.
        exchangeRsList.Clear();
        exchangeRsList.AddRange(pExchangeRsList);
        closeAction = pCloseAction;
        if (closeAction == null)
        {
            // A null action becomes NullExpectedRunnable, so the claim and Back paths always have
            // something to queue.
            closeAction = NullExpectedRunnable;
        }

        UpdateInfo();
    }

    private void UpdateInfo()
    {
        // Negative range to match the Abs mapping in OnInitialItem; the rect is resized before
        // ResetPosition so the reset uses the new size.
        wrapContentEx.Init(-(exchangeRsList.Count - 1), 0);
        UpdateAllItemRect();
        uiScrollView.ResetPosition();
    }

    private void InitWindowText()
    {
        titleLabel.text = I18NUtil.GetValue("exchange_rs_window_title");
        descLabel.text = I18NUtil.GetValue("exchange_rs_window_desc");
        exChangeLabel.text = I18NUtil.GetValue("exchange_rs_window_exchange");
        claimBtnLabel.text = I18NUtil.GetValue("btn_claim");
    }

    public void Show(IList<com.golf.proto.CCRewardItem> pExchangeRsList, bool isBgHalfBlack, System.Action pCloseAction)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(pExchangeRsList, pCloseAction);
            PlayWindowShowAnim(isBgHalfBlack);
        }
    }

    private void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }
    public override void HideWithAction(System.Action action)
    {
        // Keeps any action that is already queued instead of replacing it.
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }
        Hide();
    }
    #region AnimationUtil

    private void PlayWindowShowAnim(bool isBgHalfBlack)
    {
        // SetScrollViewDirty is handed to the frame tween so the scroll panel is marked dirty
        // while the frame scales.
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, SetScrollViewDirty, false);
        if (isBgHalfBlack)
        {
            NGUITools.SetActive(blackBgWd.gameObject, true);
            DoTweenUtil.BlackBgShowTween(blackBgWd, false);
            // The half-black overlay and the full-screen background are mutually exclusive.
            NGUITools.SetActive(fullScreenBgGo, false);
        }
        else
        {
            NGUITools.SetActive(blackBgWd.gameObject, false);
            NGUITools.SetActive(fullScreenBgGo, true);
        }
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, SetScrollViewDirty);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }
    #endregion

    private void SetScrollViewDirty()
    {
        uiScrollView.panel.SetDirty();
    }
    #region OnClick
    public void OnClickBtnGo(GameObject go)
    {
        if (go == claimBtnGo)
        {
            // Overwrites any queued action with the close action.
            expectedRunnable = closeAction;
            Hide();
        }
    }
    #endregion

    public override void Back()
    {
        // Skipped while an action is already queued, so repeated Back presses do not start a
        // second hide.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            expectedRunnable = closeAction;
            Hide();
        }
    }
}
