/*
 * Shows a two-tab info window: one tab lists a badge for every league level, the other shows a
 * rules text. Badge objects are created once in Awake, one per LeagueCfgData entry. On each Show
 * they are refilled in index order, the league tab is selected and the list scrolls to the
 * player's own level. Tab clicks hide the current tab's content before showing the new one. The
 * close button and Back hide the window only when no follow-up is stored in expectedRunnable, and
 * Back also requires the window to be touchable.
 */
using UnityEngine;

/// <summary>
/// 等级积分说明窗口
/// </summary>
public class LeagueRankInfoWindow : BaseWindow
{
    public GameObject blackBgGo;    //黑色背景
    public GameObject frameAnimGo;  //窗口动画

    //最上面窗口标题区域
    public UILabel windowTitleLabel;    //窗口标题
    public GameObject closeBtnGo;    //关闭按钮

    //选项卡
    private Tab curTabSc;        //当前选项卡
    public Tab leagueTabSc;     //游戏联赛信息
    public Tab ruleTabSc;       //规则信息

    //等级信息区域
    public UIScrollView leagueScrollView;   //等级信息
    /// <summary>
    /// Cached in Start; RebuildScrollView marks it dirty from the frame tweens.
    /// </summary>
    private UIPanel leagueScrollViewUIPanel;       //get mrtPanel
    public GameObject leagueScrollViewContainer;    //等级信息容器
    public UIScrollView ruleScrollView;     //规则
    /// <summary>
    /// Plays the same role as leagueScrollViewUIPanel, for the rules list.
    /// </summary>
    private UIPanel ruleScrollViewPanel;        //get mrtPanel
    public UILabel ruleDescLabel;   //规则的标签

    public GameObject badgeItemPrefab;  //标志图片项
    public GameObject leagueScrollViewArea; //等级区域
    public GameObject ruleScrollViewArea;   //规则区域
    public UIScrollBar leagueScrollBar;
    public UIScrollBar ruleScrollBar;

    protected override void Awake()
    {
        base.Awake();

        //生成徽章
        float posY = 0.0f;
        // Creates one badge per config entry. posY is lowered before each placement, so the first
        // badge sits at -135, and three entries give -135, -270 and -405.
        for (int i = 0, count = LeagueCfgData.GetCount(); i < count; ++i)
        {
            GameObject badgeItem = GameObject.Instantiate(badgeItemPrefab) as GameObject;
            NGUIUtil.InitAddChild(leagueScrollViewContainer, badgeItem);
            // Without this, dragging on a badge would not move the league scroll view.
            badgeItem.GetComponent<UIDragScrollView>().scrollView = leagueScrollView;   //UIDragScrollView指向leagueScrollView
            posY -= 135.0f;     //一行一行向下生成135.0f像素高度的排名
            badgeItem.transform.localPosition = new Vector3(0, posY, 0);    //相对容器的偏移量
        }
    }

    public override void Start()
    {
        base.Start();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(leagueTabSc.gameObject).onClick = OnClickTab;
        UIEventListener.Get(ruleTabSc.gameObject).onClick = OnClickTab;
        leagueScrollViewUIPanel = leagueScrollView.gameObject.GetComponent<UIPanel>();
        ruleScrollViewPanel = ruleScrollView.gameObject.GetComponent<UIPanel>();
    }

    //update
    public void Update()
    {

    }

    /// <summary>
    /// 重建ScrollView
    /// </summary>
    private void RebuildScrollView()
    {
        leagueScrollViewUIPanel.SetDirty();
        ruleScrollViewPanel.SetDirty();     
    }

    public void Show()
    {
        if (IsShowAble())
        {
            BaseShow();

            //初始化
            InitWindow();

            //窗口动画，但不能响应事件
            PlayWindowShowAnim();
        }
    }

    /// <summary>
    /// 写入窗口消失的方法
    /// </summary>
    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitWindow()
    {
        InitBaseWindow();

        InitWindowText();

        //可滑动区域
        for (int i = 0, count = LeagueCfgData.GetCount(); i < count; ++i)
        {
            LeagueCfgData leagueData = LeagueCfgData.GetDataByIndex(i);
            // Relies on the container holding only the badges from Awake, in config order, so
            // child i is filled with entry i.
            GameObject badgeItem = leagueScrollViewContainer.transform.GetChild(i).gameObject;
            badgeItem.GetComponent<BadgeItemSc>().UpdateInfo(leagueData);
        }

        //底部选项卡
        InitTab();
    }

    public void InitWindowText()
    {
        windowTitleLabel.text = I18NUtil.GetValue("league_rank_info_window_title");
        leagueTabSc.SetTabText(I18NUtil.GetValue("tab_league"));
        ruleTabSc.SetTabText(I18NUtil.GetValue("tab_rules"));
        // The leading newline adds an empty first line above the rules text.
        ruleDescLabel.text = "\n" + I18NUtil.GetValue("league_rank_info_window_rules_desc");
    }

    //窗口出现动画
    private void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(frameAnimGo.transform, OnFinishFrameShowAnim, RebuildScrollView, false);
        DoTweenUtil.BlackBgShowTween(blackBgGo.GetComponent<UIWidget>(), false);
    }

    //窗口消失动画
    public void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(frameAnimGo.transform, OnFinishFrameHideAnim, RebuildScrollView);
        DoTweenUtil.BlackBgHideTween(blackBgGo.GetComponent<UIWidget>());
    }

    private void OnFinishFrameShowAnim()
    {
        // Marked dirty again once the tween ends; only the league panel is refreshed here.
        leagueScrollView.gameObject.GetComponent<UIPanel>().SetDirty();
        OnFinishAppearing();        //设置可以点击
    }

    private void OnFinishFrameHideAnim()
    {
        leagueScrollView.gameObject.GetComponent<UIPanel>().SetDirty();
        OnFinishDisappearing();
    }

    public void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)   //点击关闭按钮
        {
            if (this.expectedRunnable == null)
            {
                this.expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
    }

    /// <summary>
    /// 初始化选项卡
    /// </summary>
    public void InitTab()
    {
        // Every show starts on the league tab, whatever tab was open before.
        curTabSc = leagueTabSc;     //等级选项卡
        SetLeagueTabAndContentVisible(true);        //该区域可见
        SetRuleTabAndContentVisible(false);     //规则选项卡关闭
    }

    /// <summary>
    /// 等级区域是否可见
    /// </summary>
    /// <param name="value"></param>
    private void SetLeagueTabAndContentVisible(bool value)
    {
        if (value)      //等级区域可见
        {
            leagueTabSc.SetSelectedState();      //设置等级选项卡被选中
            NGUITools.SetActive(leagueScrollView.gameObject, true);      //等级区域可见
            // The list is reset first and then centred on the player's badge, so if no badge
            // matches it stays at its start.
            leagueScrollView.ResetPosition();        //区域滚动位置归位
            ScrollToSelfItem();
        }
        else            //等级区域不可见
        {
            leagueTabSc.SetUnSelectedState();    //设置等级选项卡为未选择状态
            NGUITools.SetActive(leagueScrollView.gameObject, false); //等级区域设置为不可见
        }
        NGUITools.SetActive(leagueScrollViewArea, value);    //滑动区域可见性
        NGUITools.SetActive(leagueScrollBar.gameObject, value);            //滑动条可见性
    }

    /// <summary>
    /// 将徽章Item背景调到看到自己的徽章Item位置
    /// </summary>
    private void ScrollToSelfItem()
    {
        // Every badge is checked; if more than one matches, the last one centred is where the list
        // ends up.
        for (int i = 0; i < leagueScrollViewContainer.transform.childCount; ++i)
        {
            Transform itemTf = leagueScrollViewContainer.transform.GetChild(i);        
            BadgeItemSc itemSc = itemTf.GetComponent<BadgeItemSc>();

            if (itemSc.isEqualSelfLeagueLvl())
            {
                // Passes the badge's world position, taken with TransformPoint from its local
                // origin.
                ScrollViewUtil.CenterOn(leagueScrollView, itemTf.TransformPoint(Vector3.zero), true);
            }
        }
    }

    /// <summary>
    /// 规则区域是否可见
    /// </summary>
    /// <param name="value"></param>
    public void SetRuleTabAndContentVisible(bool value)
    {
        if (value)      //规则区域可见
        {
            ruleTabSc.SetSelectedState();        //设置规则选项卡被选中
            NGUITools.SetActive(ruleScrollView.gameObject, true);      //规则区域可见
            ruleScrollView.ResetPosition();     //让滚动管理着的位置回到0位置
        }
        else            //规则区域不可见
        {
            ruleTabSc.SetUnSelectedState();     //设置规则选项卡未被选中
            NGUITools.SetActive(ruleScrollView.gameObject, false);    //规则区域隐藏
        }
        NGUITools.SetActive(ruleScrollViewArea, value);    //滑动区域可见性
        NGUITools.SetActive(ruleScrollBar.gameObject, value);      //滑动条可见性
    }

    public void OnClickTab(GameObject go)
    {
        Tab selectedTab = go.GetComponent<Tab>();      //选中的选项卡
        // Clicking the tab that is already selected does nothing.
        if (curTabSc == selectedTab)
        {
            return;
        }
        else
        {
            //让之前选中的选项卡的界面消失
            if (curTabSc == leagueTabSc)   //选项卡之前选中的是 等级选项卡
            {
                SetLeagueTabAndContentVisible(false);
            }
            else if (curTabSc == ruleTabSc)      //选项卡之前选中的是 规则选项卡
            {
                SetRuleTabAndContentVisible(false);
            }

            //选项卡切换
            curTabSc = selectedTab;

            //让当前选择的选项卡的界面显示
            if (selectedTab == leagueTabSc)   //当前选中的是 等级选项卡
            {
                SetLeagueTabAndContentVisible(true);
            }
            else if (selectedTab == ruleTabSc)      //当前选中的是 规则选项卡
            {
                SetRuleTabAndContentVisible(true);
            }
        }
    }

    public override void Back()
    {
        // Ignored while a follow-up is stored or while the window is not touchable; base.Back runs
        // before expectedRunnable is set.
        if (this.expectedRunnable == null && IsWindowTouchable())
        {
            base.Back();
            this.expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
