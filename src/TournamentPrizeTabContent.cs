using UnityEngine;

public class TournamentPrizeTabContent : MonoBehaviour
{

    public UIScrollView scrollView;
    public GameObject itemContainer;
    UIWrapContentEx wrapContentEx;
    public GameObject rewardItemPrefab;

    public UILabel rankColumnLabel;
    public UILabel clubCardColumnLabel;
    public UILabel ballColumnLabel;
    public UILabel coinColumnLabel;

    public UILabel prizesDescLabel;

    public UIWidget allItemRectWidget;

    // Use this for initialization
    void Awake()
    {
        // Only 10 rows exist. UIWrapContentEx re-fills them through OnInitializeItem as the list
        // scrolls.
        const int MAX_ITEM_NUM = 10;
        for (int i = 0; i < MAX_ITEM_NUM; i++)
        {
            GameObject item = NGUITools.AddChild(itemContainer, rewardItemPrefab);
            item.GetComponent<UIDragScrollView>().scrollView = scrollView;
        }
        wrapContentEx = itemContainer.GetComponent<UIWrapContentEx>();
        wrapContentEx.onInitializeItem = OnInitializeItem;
    }

    // Use this for initialization
    void Start()
    {

    }

    public void InitDefaultTexts()
    {
        rankColumnLabel.text = I18NUtil.GetValue("column_title_rank");
        clubCardColumnLabel.text = I18NUtil.GetValue("column_title_club_card");
        ballColumnLabel.text = I18NUtil.GetValue("column_title_ball");
        coinColumnLabel.text = I18NUtil.GetValue("column_title_coins");
        prizesDescLabel.text = I18NUtil.GetValue("tnmt_info_wd_prize_desc");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // Wrap indices run from -(n-1) to 0. Abs turns them into ranks 0..n-1, for example n = 8
        // gives -7..0 → 0..7.
        int rank = Mathf.Abs(realIndex);//(0,9);
        TnmtGradeCfgData data = TnmtGradeCfgData.GetDataById(TournamentInfo.GetTournamentStatus().Grade);
        TnmtRewardCfgData reward = TnmtRewardCfgData.GetData(data.m_Id, rank);
        go.GetComponent<TournamentRewardsItem>().UpdateRewardInfo(rank,reward);
    }

    public void SetPrizes()
    {
        // The number of rewarded ranks is read from the type 2 config for all grades.
        TnmtTypeCfgData tnmtType = TnmtTypeCfgData.GetData(2);
        int tnmtRewardRank = tnmtType.m_RewardRank;
		wrapContentEx.Init(-(tnmtRewardRank-1), 0);

        UpdateAllItemRect();
        ResetScrollViewPosition();
    }

    /// <summary>
    /// Update scroll view rect,because the item in scroll view just the wrap items and rect size is wrap rect size 
    /// In scroll view can not find parent rect.Here we reset rect size suit workAllItemRect
    /// 
    /// this behavior use for that of TableAutoResize's resize behavior and script in scroll view
    /// </summary>
    void UpdateAllItemRect()
    {
        allItemRectWidget.pivot = UIWidget.Pivot.Top;
        // The rect's top sits half a row above the first row's centre, so it covers that row
        // fully.
        allItemRectWidget.transform.localPosition = itemContainer.transform.localPosition + new Vector3(0, wrapContentEx.itemSize/2, 0);
        allItemRectWidget.transform.localScale = Vector3.one;
        allItemRectWidget.width = (int)scrollView.panel.width;
        // Covers every logical row, not only the 10 real ones. For example, the range -7..0 with
        // itemSize 80 gives 640.
        allItemRectWidget.height = (wrapContentEx.maxIndex - wrapContentEx.minIndex + 1) * wrapContentEx.itemSize;
    }

    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
        // SetPrizes runs on each Show, so the rewards follow the grade at that moment.
        SetPrizes();
    }

    void ResetScrollViewPosition()
    {
        scrollView.ResetPosition();
    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    public void RebuildScrollView()
    {
        scrollView.GetComponent<UIPanel>().SetDirty();
    }
}
