/*
 * Shows the player profile window with a row of pooled trophy cards. Show does its work only when
 * IsShowAble allows it. It stores the history rank status, which GetHistoryRankStatus hands back
 * later, and rebuilds the cards from the best-history status. The rebuild returns the previous
 * cards to the pool, spawns one card for each entry that HonorCupInfoUtil puts in the config list,
 * sorts the cards, and then lays them out left to right. Back and Hide close the window through
 * the same IsHideAble guard.
 */
using com.golf.proto;
using UnityEngine;

/// <summary>
/// The player profile: a shelf of trophy cards, each with the count earned; a card opens the
/// history of its trophy.
/// </summary>
public class UserInfoWindow : BaseWindow
{
    public UIScrollView honorCupScrollView;
    public GameObject honorCupPfb;
    /// <summary>
    /// This is the horizontal gap between neighbouring cards. Card i sits at x = i * span, so with
    /// 200 the third card (i = 2) is at 400.
    /// </summary>
    public float honor_cup_item_span = 200f;

    private CCHistoryRankStatus historyRankStatus = CCHistoryRankStatus.DefaultInstance;
    private BetterList<HonorCupCfgData> honorCupCfgDataList = new BetterList<HonorCupCfgData>();
    private BetterList<HonorCupSc> honorCupScList = new BetterList<HonorCupSc>();

    public void Show(CCBestHistoryRankStatus bestHistoryRankStatus, CCHistoryRankStatus historyRankStatus)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitBaseWindow();
            this.historyRankStatus = historyRankStatus;
            UpdateHonorCups(bestHistoryRankStatus);
            OnFinishAppearing();
        }
    }

    private void UpdateHonorCups(CCBestHistoryRankStatus bestHistoryRankStatus)
    {
        // The cards from the last Show go back to the pool first. Without this step, each Show
        // would stack another full row on top of the old one.
        for (int i = 0; i < honorCupScList.size; i++)
        {
            honorCupScList[i].Recycle();
        }
        honorCupScList.Clear();
        // The config list is filled again on every rebuild. Each card's count comes from the
        // best-history status that was passed to Show.
        HonorCupInfoUtil.FillHonorCupCfgDataList(honorCupCfgDataList);
        for (int i = 0; i < honorCupCfgDataList.size; i++)
        {
            GameObject go = SimpleObjectPool.Spawn(honorCupPfb, honorCupScrollView.transform);
            HonorCupSc honorCupSc = go.GetComponent<HonorCupSc>();
            honorCupSc.UpdateInfo(honorCupCfgDataList[i], HonorCupInfoUtil.GetHonorCupCnt(bestHistoryRankStatus, honorCupCfgDataList[i]));
            honorCupScList.Add(honorCupSc);
        }
        // Positions are set only after sorting, so a card's place in the row follows
        // HonorCupSc.CompareFunc and not the config order.
        honorCupScList.Sort(HonorCupSc.CompareFunc);
        for (int i = 0; i < honorCupScList.size; i++)
        {
            honorCupScList[i].transform.localPosition = new Vector3(i * honor_cup_item_span, 0, 0);
            honorCupScList[i].SetAutoUpdateScale(true);
        }
    }

    public CCHistoryRankStatus GetHistoryRankStatus()
    {
        return historyRankStatus;
    }

    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            OnFinishDisappearing();
        }
    }

    public override void Back()
    {
        Hide();
    }

}
