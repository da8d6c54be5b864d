/*
 * Shows a modal window listing tournament rank rewards for one of four grades, chosen by tabs.
 * Awake creates ten reward rows under a wrap-content container, adds a helper widget that will
 * span the whole list, and sends close and tab clicks to OnClickBtn. Show runs InitWindow, which
 * sets the texts, resets the tab to none and displays the requested tab. DisplayTab updates the
 * tab visuals, stores the grade configuration in static fields and re-initializes the list range.
 * OnInitializeItem then reads that static grade configuration for each row it fills. Closing goes
 * through the expectedRunnable gate before Hide runs.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class TnmtAllGradePrizesWindow : BaseWindow
{
    /// <summary>
    /// Marks that no tab is selected; InitWindow resets to it so DisplayTab clears all four tabs
    /// and reselects, even when reopening on the tab shown last time.
    /// </summary>
    private const int tab_none = -1;
    public const int tab_rookie = 0;
    public const int tab_pro = 1;
    public const int tab_expert = 2;
    public const int tab_master = 3;
    private int currentTab = tab_none;

    public Transform animNodeTf;
    public UIWidget blackBgWd;

    public GameObject closeBtnGo;

    public UILabel windowTitleLabel;
    public Tab rookieTab;
    public Tab proTab;
    public Tab expertTab;
    public Tab masterTab;
    public UILabel rankColumnLabel;
    public UILabel clubCardColumnLabel;
    public UILabel ballColumnLabel;
    public UILabel coinColumnLabel;

    public UIScrollView scrollView;
	public GameObject rewardItemPrefab;
	public GameObject itemContainer;
    private UIWrapContentEx wrapContentEx;
    private UIWidget allItemRectWidget;

    /// <summary>
    /// Shared static state: written by DisplayTab and read by OnInitializeItem for every row, so it
    /// holds the grade of the tab most recently displayed.
    /// </summary>
    public static TnmtGradeCfgData tnmtGradeCfgData;
    public static VsModeCfgData vsModeCfgData;

    protected override void Awake()
    {
        base.Awake();
        // 预实例化
        for (int i = 0; i < 10; i++)
        {
            // Each row's drag component is linked to scrollView so that dragging a row scrolls the
            // list; these ten rows are filled through OnInitializeItem.
            GameObject item = NGUITools.AddChild(itemContainer, rewardItemPrefab);
            item.GetComponent<UIDragScrollView>().scrollView = scrollView;
        }

        wrapContentEx = itemContainer.GetComponent<UIWrapContentEx>();
        wrapContentEx.onInitializeItem = OnInitializeItem;

        // This widget sits beside the container under the same parent, and UpdateAllItemRect sizes
        // it to the combined height of every row, not just the ten rows that exist.
        var allItemRectGo = new GameObject("AllItemRect");
        NGUIUtil.InitAddChild(itemContainer.transform.parent.gameObject, allItemRectGo);
        allItemRectWidget = allItemRectGo.AddComponent<UIWidget>();
        allItemRectWidget.pivot = UIWidget.Pivot.Top;

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(rookieTab.gameObject).onClick = OnClickBtn;
        UIEventListener.Get(proTab.gameObject).onClick = OnClickBtn;
        UIEventListener.Get(expertTab.gameObject).onClick = OnClickBtn;
        UIEventListener.Get(masterTab.gameObject).onClick = OnClickBtn;
    }

    public override void Start()
    {
        base.Start();
    }

    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Indices run from -(count-1) up to 0 (see UpdateRankReward), so realIndex -4 becomes rank
        // 4 and realIndex 0 becomes rank 0.
        var rank = Mathf.Abs(realIndex);
        var rewardCfgData = TnmtRewardCfgData.GetData(tnmtGradeCfgData.m_Id, rank);
        go.GetComponent<TournamentRewardsItem>().UpdateRewardInfo(rank, rewardCfgData);
    }

    public void UpdateRankReward()
    {
        // The row count always comes from type config 2's m_RewardRank, whatever tab is selected;
        // only the reward data in each row depends on the grade.
        var data = TnmtTypeCfgData.GetData(2);
        var itemCnt = data.m_RewardRank;
        // Example: m_RewardRank 20 gives Init(-19, 0), which is 20 indices.
        wrapContentEx.Init(-(itemCnt - 1), 0);
        UpdateAllItemRect();
        scrollView.ResetPosition();
    }

    private void UpdateAllItemRect()
    {
        allItemRectWidget.pivot = UIWidget.Pivot.Top;
        var itemContainerScale = itemContainer.transform.localScale.y;
        // The top-pivoted rect starts half an item above the container and is count × itemSize ×
        // y-scale tall. For example, indices -19..0 with itemSize 100 and scale 1 give a height of
        // 2000.
        allItemRectWidget.transform.localPosition = itemContainer.transform.localPosition +
                                                    new Vector3(0, wrapContentEx.itemSize /2 * itemContainerScale, 0);
        allItemRectWidget.transform.localScale = Vector3.one;
        allItemRectWidget.width = (int) scrollView.panel.width;
        allItemRectWidget.height = Mathf.RoundToInt((wrapContentEx.maxIndex - wrapContentEx.minIndex + 1)
                                                    * wrapContentEx.itemSize * itemContainerScale);
    }

    private void InitWindow(int targetTab)
    {
        InitBaseWindow();
        InitWindowText();
        // Without this reset, the early return in DisplayTab would skip a reopen on the same tab,
        // and the tab visuals would not be refreshed.
        currentTab = tab_none;
        DisplayTab(targetTab);
    }

    private void InitWindowText()
    {
        windowTitleLabel.text = I18NUtil.GetValue(I18NConstDefine.tnmt_prizes_window_title);
        rankColumnLabel.text = I18NUtil.GetValue(I18NConstDefine.column_title_rank);
        clubCardColumnLabel.text = I18NUtil.GetValue(I18NConstDefine.column_title_club_card);
        ballColumnLabel.text = I18NUtil.GetValue(I18NConstDefine.column_title_ball);
        coinColumnLabel.text = I18NUtil.GetValue(I18NConstDefine.column_title_coins);

        // Grade ids 0 to 3 match the tab constants; each tab's label is the name of that grade's
        // sign-up badge.
        var rookieTnmt = TnmtGradeCfgData.GetDataById(0);
        var proTnmt = TnmtGradeCfgData.GetDataById(1);
        var expertTnmt = TnmtGradeCfgData.GetDataById(2);
        var masterTnmt = TnmtGradeCfgData.GetDataById(3);

        rookieTab.SetTabText(BadgeInfoUtil.GetBadgeName(rookieTnmt.GetSignUpBadgeCondition()));
        proTab.SetTabText(BadgeInfoUtil.GetBadgeName(proTnmt.GetSignUpBadgeCondition()));
        expertTab.SetTabText(BadgeInfoUtil.GetBadgeName(expertTnmt.GetSignUpBadgeCondition()));
        masterTab.SetTabText(BadgeInfoUtil.GetBadgeName(masterTnmt.GetSignUpBadgeCondition()));
    }

    public void Show(int targetTab = tab_rookie)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(targetTab);
            PlayWindowShowAnim();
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

    public override void HideWithAction(Action action)
    {
        // If a runnable is already pending, it is kept and the passed action is dropped; Hide is
        // still called.
        if(expectedRunnable == null)
            expectedRunnable = action;
        Hide();
    }

    private void PlayWindowShowAnim()
    {
        // RebuildScrollView is passed to the tween helper as an extra callback, alongside the
        // completion callback.
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, RebuildScrollView);
        DoTweenUtil.BlackBgShowTween(blackBgWd);
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, RebuildScrollView);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    public void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)
        {
            // Clicks that arrive while a runnable is pending are ignored, so a second close cannot
            // start another hide.
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }

        }
        else if (go == rookieTab.gameObject)
        {
            DisplayTab(tab_rookie);
        }
        else if (go == proTab.gameObject)
        {
            DisplayTab(tab_pro);
        }
        else if (go == expertTab.gameObject)
        {
            DisplayTab(tab_expert);
        }
        else if (go == masterTab.gameObject)
        {
            DisplayTab(tab_master);
        }
    }

    private void DisplayTab(int targetTab)
    {
        // Reselecting the current tab does nothing, so the list is not rebuilt.
        if (currentTab == targetTab)
            return;
        switch (currentTab)
        {
            // Coming from tab_none, the state of every tab is unknown, so all four are cleared.
            case tab_none:
                rookieTab.SetUnSelectedState();
                proTab.SetUnSelectedState();
                expertTab.SetUnSelectedState();
                masterTab.SetUnSelectedState();
                break;
            case tab_rookie:
                rookieTab.SetUnSelectedState();
                break;
            case tab_pro:
                proTab.SetUnSelectedState();
                break;
            case tab_expert:
                expertTab.SetUnSelectedState();
                break;
            case tab_master:
                masterTab.SetUnSelectedState();
                break;
        }
        switch (targetTab)
        {
            // tab_none selects nothing, but UpdateRankReward still runs and uses the static config
            // left by the previous selection.
            case tab_none:
                break;
            case tab_rookie:
                rookieTab.SetSelectedState();
                tnmtGradeCfgData = TnmtGradeCfgData.GetDataById(0);
                vsModeCfgData = VsModeCfgData.GetData(1, 0);
                break;
            case tab_pro:
                proTab.SetSelectedState();
                tnmtGradeCfgData = TnmtGradeCfgData.GetDataById(1);
                vsModeCfgData = VsModeCfgData.GetData(1, 1);
                break;
            case tab_expert:
                expertTab.SetSelectedState();
                tnmtGradeCfgData = TnmtGradeCfgData.GetDataById(2);
                vsModeCfgData = VsModeCfgData.GetData(1, 2);
                break;
            case tab_master:
                masterTab.SetSelectedState();
                tnmtGradeCfgData = TnmtGradeCfgData.GetDataById(3);
                vsModeCfgData = VsModeCfgData.GetData(1, 3);
                break;
        }
        currentTab = targetTab;
        // This must run after the static config changes so that the rows re-read rewards for the
        // new grade.
        UpdateRankReward();
    }

    public void RebuildScrollView()
    {
        scrollView.panel.SetDirty();
    }

    public override void Back()
    {
        // Back is ignored while the window is not touchable or a runnable is already pending.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
