/*
 * Builds the scrollable ranking list shown in the tournament result window, split into a
 * qualifying zone on top and a non-qualifying zone below. Show switches on the round graphic for
 * the current tournament type, reads the sorted player list from TournamentInfo, and records a
 * rank, user item, local position and next player's score for each row in parallel lists per zone.
 * Only rows inside the scroll panel get a pooled item GameObject; Update spawns or recycles them
 * every frame as the view scrolls. SetTournamentStatusAndState must run before Show, and the
 * finish callback must be set before either tween ends.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using com.golf.proto;

public class TnmtResultWindowRankPanelSc : MonoBehaviour
{
    /// <summary>
    /// Invoked with true when the show tween ends and false when the hide tween ends; it is called
    /// without a null check.
    /// </summary>
    private Action<bool> finishRankPanelAction;

    public GameObject qualifyRoundGo;
    private TnmtQualifyRoundSc qualifyRoundSc;
    public GameObject knockoutRoundGo;
    private TnmtKnockoutRoundSc knockoutRoundSc;
    public GameObject finalRoundGo;
    private TnmtFinalRoundSc finalRoundSc;

    public GameObject rankItemPrefab;
    public UIScrollView scrollView;

    public GameObject waitingServerRespContenGo;

    public GameObject qlfZoneGo;
    public GameObject qlfZoneFlagGo;
    public GameObject qlfZoneItemsContainerGo;

    public GameObject noQlfZoneGo;
    public GameObject noQlfZoneItemsContainerGo;

    public TnmtInfoWindowSameScoreDialogScript sameScoreInfoDialog;

    private float lastScrollViewY;

    // UI widgets
    public UILabel qlfyZoneLabel;
    public UILabel rankColumnLabel;
    public UILabel playerColumnLabel;
    public UILabel scoreColumnLabel;

    /// <summary>
    /// Stored here but read by no shown member; only tnmtState drives layout and item data.
    /// </summary>
    private CCTournamentStatus tnmtStatus;
    private CCTournamentState tnmtState;

    /// <summary>
    /// The four qlfZone lists are parallel and indexed by row within the zone; entry i of each
    /// describes the same player.
    /// </summary>
    private List<int> qlfZoneRankList = new List<int>();
    private List<CCExTournamentRoomUserItem> qlfZoneItemList = new List<CCExTournamentRoomUserItem>();
    private List<Vector3> qlfZoneLpList = new List<Vector3>();
    private List<int> qlfZoneNextUserScoreList = new List<int>();

    private List<int> noQlfZoneRankList = new List<int>();
    private List<CCExTournamentRoomUserItem> noQlfZoneItemList = new List<CCExTournamentRoomUserItem>();
    private List<Vector3> noQlfZoneLpList = new List<Vector3>();
    private List<int> noQlfZoneNextUserScoreList = new List<int>();

    /// <summary>
    /// Maps each player item to the spawned row currently showing it; a missing key means that row
    /// is culled or not yet spawned.
    /// </summary>
    private Dictionary<CCExTournamentRoomUserItem, GameObject> bindRankItemDict = new Dictionary<CCExTournamentRoomUserItem, GameObject>();
    /// <summary>
    /// Scratch list reused by RecycleRankItems and left empty between calls.
    /// </summary>
    private IList<GameObject> recycleList = new List<GameObject>();

    private void Awake()
    {
        // Pre-fills the pool with 10 row objects so the first visible rows can be spawned without
        // instantiating.
        SimpleObjectPool.CreatePool(rankItemPrefab, 10);

        this.qualifyRoundSc = qualifyRoundGo.GetComponent<TnmtQualifyRoundSc>();
        this.knockoutRoundSc = knockoutRoundGo.GetComponent<TnmtKnockoutRoundSc>();
        this.finalRoundSc = finalRoundGo.GetComponent<TnmtFinalRoundSc>();

        qualifyRoundSc.SetSimpleContent();
        knockoutRoundSc.SetSimpleContent();
        finalRoundSc.SetSimpleContent();

        // Stops dragging when all rows fit inside the panel, e.g. a room with only a few players.
        this.scrollView.disableDragIfFits = true;
    }

    private void Start()
    {

    }

    public void InitDefaultTexts()
    {
        qualifyRoundSc.InitTexts();
        knockoutRoundSc.InitTexts();
        finalRoundSc.InitTexts();

        sameScoreInfoDialog.InitDefaultTexts();

        rankColumnLabel.text = I18NUtil.GetValue("column_title_rank");
        playerColumnLabel.text = I18NUtil.GetValue("column_title_player");
        scoreColumnLabel.text = I18NUtil.GetValue("column_title_score");
        qlfyZoneLabel.text = I18NUtil.GetValue("tnmt_qualifition_zoom");
    }

    public void SetFinishRankPanelAnimAction(Action<bool> action)
    {
        finishRankPanelAction = action;
    }

    public void SetTournamentStatusAndState(CCTournamentStatus status, CCTournamentState state)
    {
        tnmtStatus = status;
        tnmtState = state;
    }

    /// <summary>
    /// Steps run in order: activate, start the tween, pick and mark the round graphic, rebuild both
    /// zones, then hide the same-score dialog and reset scrolling.
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);

        // RebuildScrollView is passed as a tween callback so the panel is marked dirty while the
        // frame animates.
        DoTweenUtil.FrameShowTween(transform, OnFinishRankPanelShowAnim, RebuildScrollView, false);

        SetWhichRoundActive(tnmtState.Type);
        SetRoundComplete();

        DisplayRoomUserRank();

        sameScoreInfoDialog.InitForHide();
        scrollView.ResetPosition();
    }

    public void Hide()
    {
        DoTweenUtil.FrameHideTween(transform, OnFinishRankPanelHideAnim, RebuildScrollView);
    }

    private void RebuildScrollView()
    {
        this.scrollView.panel.SetDirty();
    }

    /// <summary>
    /// Exactly one of the three round objects stays active; a type outside the three cases leaves
    /// them unchanged.
    /// </summary>
    private void SetWhichRoundActive(int type)
    {
        switch (type)
        {
            case TournamentType.TYPE_QUALIFY:
                NGUITools.SetActive(this.qualifyRoundGo, true);
                NGUITools.SetActive(this.knockoutRoundGo, false);
                NGUITools.SetActive(this.finalRoundGo, false);
                break;

            case TournamentType.TYPE_KONCKOUT:
                NGUITools.SetActive(this.qualifyRoundGo, false);
                NGUITools.SetActive(this.knockoutRoundGo, true);
                NGUITools.SetActive(this.finalRoundGo, false);
                break;

            case TournamentType.TYPE_FINALS:
                NGUITools.SetActive(this.qualifyRoundGo, false);
                NGUITools.SetActive(this.knockoutRoundGo, false);
                NGUITools.SetActive(this.finalRoundGo, true);
                break;
        }
    }

    /// <summary>
    /// Only the qualifying round receives tnmtState.Nth, which selects which qualifying round is
    /// marked complete.
    /// </summary>
    private void SetRoundComplete()
    {
        switch (tnmtState.Type)
        {
            case TournamentType.TYPE_QUALIFY:
                qualifyRoundSc.SetRoundComplete(tnmtState.Nth);
                break;

            case TournamentType.TYPE_KONCKOUT:
                knockoutRoundSc.SetRoundComplete();
                break;

            case TournamentType.TYPE_FINALS:
                finalRoundSc.SetRoundComplete();
                break;
        }
    }

    private void DisplayWaitingServerAnim()
    {
        NGUITools.SetActive(this.waitingServerRespContenGo, true);
        RecycleRankItems();
        NGUITools.SetActive(qlfZoneGo, false);
        NGUITools.SetActive(noQlfZoneGo, false);
    }

    /// <summary>
    /// Children of both containers are gathered into recycleList before any Recycle call, so the
    /// two loops run on child counts read before recycling starts.
    /// </summary>
    private void RecycleRankItems()
    {
        recycleList.Clear();

        for (int i = 0, count = qlfZoneItemsContainerGo.transform.childCount; i < count; i++)
        {
            recycleList.Add(qlfZoneItemsContainerGo.transform.GetChild(i).gameObject);
        }

        for (int i = 0, count = noQlfZoneItemsContainerGo.transform.childCount; i < count; i++)
        {
            recycleList.Add(noQlfZoneItemsContainerGo.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < recycleList.Count; i++)
        {
            RecycleRankItem(recycleList[i].transform);
        }

        recycleList.Clear();
        // Clearing the row data and bindings afterwards means Update spawns nothing until a zone
        // is rebuilt.
        ClearRankData();
    }

    private void ClearRankData()
    {
        qlfZoneRankList.Clear();
        qlfZoneItemList.Clear();
        qlfZoneLpList.Clear();
        qlfZoneNextUserScoreList.Clear();

        noQlfZoneRankList.Clear();
        noQlfZoneItemList.Clear();
        noQlfZoneLpList.Clear();
        noQlfZoneNextUserScoreList.Clear();

        bindRankItemDict.Clear();
    }

    /// <summary>
    /// Lays out both zones from the top of the panel down, fills the per-row lists and leaves
    /// spawning to UpdateRankItemsActiveable.
    /// </summary>
    private void DisplayRoomUserRank()
    {
        NGUITools.SetActive(this.waitingServerRespContenGo, false);
        RecycleRankItems();

        int qlfRank = TnmtTypeCfgData.GetData(tnmtState.Type).m_PromoteRank;
        // The promotion rank from the type config is turned into how many room players actually
        // sit in the qualifying zone.
        int qlfCount = TournamentInfo.GetQualifyingPlayerCount(qlfRank, true);

        int itemSizeY = 70;
        int itemSpacing = 5;

        int zoneHeadPlaceHolderHeight = 40;
        int zonePadding = 5;

        int zoneSpaceing = 5;

        // Panel coordinates are centred, so half the panel height minus 6 is the top edge; e.g. a
        // 600-high panel gives top_y = 294.
        int top_y = (int)scrollView.GetComponent<UIPanel>().height / 2 - 6; // top with padding
        if (tnmtState.Type == TournamentType.TYPE_FINALS)
        {
            // Finals have no promotion cut, so every player goes into the non-qualifying zone and
            // the qualifying zone is hidden.
            qlfCount = 0;
            NGUITools.SetActive(qlfZoneGo, false);
        }
        else
        {
            NGUITools.SetActive(qlfZoneGo, true);
            // Rows plus a header and padding on both ends; e.g. 3 qualifiers give (70 + 5) * 3 +
            // 40 + 5 * 2 = 275.
            int qlfZoneHeight = (itemSizeY + itemSpacing) * qlfCount + zoneHeadPlaceHolderHeight + zonePadding * 2;
            qlfZoneGo.GetComponent<UIWidget>().height = qlfZoneHeight;
            Vector3 lp = qlfZoneGo.transform.localPosition;
            lp.y = top_y;
            qlfZoneGo.transform.localPosition = lp;
            // Moves the cursor below this zone plus 5 spacing; e.g. 294 - (275 + 5) = 14 becomes
            // the top of the next zone.
            top_y -= (qlfZoneHeight + zoneSpaceing);

            // First row centre sits half a row and one padding below the zone top: -35 - 5 = -40,
            // then -115, -190 and so on.
            float itemY = -itemSizeY / 2 - zonePadding;

            for (int i = 0; i < qlfCount; i++)
            {
                int rank = TournamentInfo.GetRank(i, true);
                CCExTournamentRoomUserItem exRoomUserItem = TournamentInfo.GetExRoomUserItem(i, true);
                // int.MaxValue marks that no next player is compared, so the zone's last row is
                // never flagged as tied; this also means the last qualifier is not compared with
                // the first row of the lower zone.
                int nextScore = int.MaxValue;
                if ((i) < (qlfCount - 1))
                {
                    nextScore = TournamentInfo.GetExRoomUserItem(i + 1, true).UserItem.TScoreData.ClubCnt;
                }
                qlfZoneRankList.Add(rank);
                qlfZoneItemList.Add(exRoomUserItem);
                qlfZoneLpList.Add(new Vector3(0, itemY, 0));
                qlfZoneNextUserScoreList.Add(nextScore);
                itemY -= (itemSizeY + itemSpacing);
            }

            Vector3 zoneFlagLp = qlfZoneFlagGo.transform.localPosition;
            // Places the flag at the header band just after the rows; with height 275 it lands at
            // -275 + 5 + 20 = -250.
            zoneFlagLp.y = -qlfZoneHeight + zonePadding + (zoneHeadPlaceHolderHeight / 2);
            qlfZoneFlagGo.transform.localPosition = zoneFlagLp;
        }


        int roomUserCnt = TournamentInfo.GetRoomPlayersCount(true);
        int noQlfCount = roomUserCnt - qlfCount;
        if (tnmtState.Type == TournamentType.TYPE_FINALS)
        {
            noQlfCount = roomUserCnt;
        }

        if (noQlfCount == 0)
        {
            NGUITools.SetActive(noQlfZoneGo, false);
        }
        else
        {
            NGUITools.SetActive(noQlfZoneGo, true);
            // No header here, and spacing is counted between rows only; e.g. 4 rows give 70 * 4 +
            // 5 * 3 + 5 * 2 = 305.
            int noQlfZoneHeight = itemSizeY * noQlfCount + itemSpacing * (noQlfCount - 1) + zonePadding * 2;
            noQlfZoneGo.GetComponent<UIWidget>().height = noQlfZoneHeight;
            Vector3 lp = noQlfZoneGo.transform.localPosition;
            lp.y = top_y;
            noQlfZoneGo.transform.localPosition = lp;
            top_y -= (noQlfZoneHeight + zoneSpaceing);

            float itemY = -itemSizeY / 2 - zonePadding;
            // Continues the global index after the qualifiers, e.g. 3 qualifiers in 10 players
            // covers indices 3 to 9, or 0 to 9 in finals.
            int itemBeginIdx = roomUserCnt - noQlfCount;
            for (int i = itemBeginIdx; i < roomUserCnt; i++)
            {
                int rank = TournamentInfo.GetRank(i, true);
                CCExTournamentRoomUserItem exRoomUserItem = TournamentInfo.GetExRoomUserItem(i, true);
                int nextScore = int.MaxValue;
                // Unlike the upper zone, the next score can come from any later player, since this
                // zone runs to the end of the room.
                if ((i) < (roomUserCnt - 1))
                {
                    nextScore = TournamentInfo.GetExRoomUserItem(i + 1, true).UserItem.TScoreData.ClubCnt;
                }
                noQlfZoneRankList.Add(rank);
                noQlfZoneItemList.Add(exRoomUserItem);
                noQlfZoneLpList.Add(new Vector3(0, itemY, 0));
                noQlfZoneNextUserScoreList.Add(nextScore);
                itemY -= (itemSizeY + itemSpacing);
            }
        }

        // Spawns the rows visible at the current scroll position before resetting the view and
        // centring on the local player.
        UpdateRankItemsActiveable();

        scrollView.ResetPosition();

        ScrollToTnmtSelfRank();
    }

    /// <summary>
    /// Runs every frame so rows appear and disappear as the list is dragged.
    /// </summary>
    private void Update()
    {
        UpdateRankItemsActiveable();

        CheckScrollViewScroll();
    }

    private void CheckScrollViewScroll()
    {
        // Any change in the scroll view's local y counts as a scroll and closes an open same-score
        // dialog, since that dialog is placed by a row's y position.
        if (lastScrollViewY != scrollView.transform.localPosition.y)
        {
            if (sameScoreInfoDialog.IsVisible())
            {
                sameScoreInfoDialog.Hide();
            }
            lastScrollViewY = scrollView.transform.localPosition.y;
        }
    }

    private void UpdateRankItemsActiveable()
    {
        UpdateRankItemActive(scrollView.panel, qlfZoneGo, qlfZoneItemsContainerGo,
            qlfZoneRankList, qlfZoneItemList, qlfZoneLpList, qlfZoneNextUserScoreList);
        UpdateRankItemActive(scrollView.panel, noQlfZoneGo, noQlfZoneItemsContainerGo,
            noQlfZoneRankList, noQlfZoneItemList, noQlfZoneLpList, noQlfZoneNextUserScoreList);
    }
    /// <summary>
    /// Opens the player's score window for the item stored on the clicked row.
    /// </summary>
    public void OnClickItem(GameObject go)
    {
        MainSceneWindowManager.instance.playerTournamentScoreWindow.Show(tnmtState, go.GetComponent<TournamentRankItem>().exRoomUserItem, true);
    }

    public void OnClickSameScore(CCExTournamentRoomUserItem p1Item, float itemCenterY)
    {
        // Fetches the player ranked after p1; when there is none the dialog is not touched.
        CCExTournamentRoomUserItem p2Item = TournamentInfo.GetUserNextExRoomUserItem(p1Item.SUserData.Id, true);
        if (p2Item == null)
        {
            return;
        }
        sameScoreInfoDialog.PrepareToShowOrHide(tnmtState, p1Item, p2Item, itemCenterY);
    }

    private void OnFinishRankPanelShowAnim()
    {
        finishRankPanelAction(true);
    }
    private void OnFinishRankPanelHideAnim()
    {
        // Rows are returned to the pool before the panel is deactivated, so a later Show starts
        // from empty containers.
        RecycleRankItems();
        NGUITools.SetActive(this.gameObject, false);
        finishRankPanelAction(false);
    }

    private void UpdateRankItemActive(UIPanel panel, GameObject zoneGo, GameObject zoneItemCtnGo,
        List<int> zoneRankList, List<CCExTournamentRoomUserItem> zoneItemList, List<Vector3> zoneLpList,
        List<int> zoneNextUserScoreList)
    {
        // The panel corners are converted into the container's local space so they can be compared
        // directly with the stored row positions.
        Vector3[] corners = panel.worldCorners;
        for (int j = 0; j < 4; j++)
        {
            Vector3 corner = corners[j];
            corner = zoneItemCtnGo.transform.InverseTransformPoint(corner);
            corners[j] = corner;
        }

        for (int i = 0; i < zoneLpList.Count; i++)
        {
            CCExTournamentRoomUserItem item = zoneItemList[i];
            bool selfInNextRank = false;
            int nextIdx = i + 1;
            // Flags a row whose next row in the same zone is the local user, compared by id.
            if (nextIdx < zoneLpList.Count && zoneItemList[nextIdx].SUserData.Id.Equals(UserInfo.baseData.Id))
            {
                selfInNextRank = true;
            }
            GameObject bindedGo = null;
            bindRankItemDict.TryGetValue(item, out bindedGo);
            // Margin 75 equals one row pitch (70 + 5), so rows just outside the visible area are
            // kept spawned.
            bool is_culled = ScrollViewUtil.IsCullItem(UIScrollView.Movement.Vertical, corners, zoneItemCtnGo.transform,
                zoneLpList[i], Vector3.one, 75f);
            if (!is_culled)
            {
                if (bindedGo == null)
                {
                    int rank = zoneRankList[i];
                    int nextScore = zoneNextUserScoreList[i];
                    // A row is tied when its club count equals the next player's; int.MaxValue for
                    // the last row keeps it false.
                    bool sameWithNext = (nextScore == item.UserItem.TScoreData.ClubCnt) ? true : false;
                    GameObject go = SimpleObjectPool.Spawn(rankItemPrefab, zoneItemCtnGo.transform);
                    UIEventListener.Get(go).onClick = OnClickItem;
                    TournamentRankItem tnmtRankItem = go.GetComponent<TournamentRankItem>();
                    int maxHole = TournamentInfo.GetTnmtMaxHole(true);
                    tnmtRankItem.UpdateData(i, rank, maxHole, item, sameWithNext, selfInNextRank, true);
                    tnmtRankItem.SetClickSameScoreAction(OnClickSameScore);
                    go.GetComponent<UIDragScrollView>().scrollView = scrollView;
                    // Tells NGUI the spawned object has a new parent before it is moved to its
                    // slot.
                    NGUIUtil.NotifyParentHasChanged(go.transform);
                    go.transform.localPosition = zoneLpList[i];
                    // Add throws if the item is already bound, which the bindedGo == null check
                    // above keeps from happening.
                    bindRankItemDict.Add(item, go);
                }
            }
            else
            {
                // A row still being pressed is left in place even when scrolled out, so a touch in
                // progress keeps its target.
                if (bindedGo != null && !UICamera.IsPressed(bindedGo))
                {
                    RecycleRankItem(bindedGo.transform);
                    bindRankItemDict.Remove(item);
                }
            }
        }
    }

    /// <summary>
    /// Only rows already spawned in the containers are searched, so the local player's row is found
    /// only if it was visible after the layout.
    /// </summary>
    public void ScrollToTnmtSelfRank()
    {
        Transform selfRankItemTransform = null;

        int count = qlfZoneItemsContainerGo.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform trans = qlfZoneItemsContainerGo.transform.GetChild(i);
            TournamentRankItem item = trans.GetComponent<TournamentRankItem>();
            if (item.IsEqualSelfId())
            {
                selfRankItemTransform = trans;
                break;
            }
        }

        // The lower zone is searched second, so a match there overwrites one found in the
        // qualifying zone.
        count = noQlfZoneItemsContainerGo.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform trans = noQlfZoneItemsContainerGo.transform.GetChild(i);
            TournamentRankItem item = trans.GetComponent<TournamentRankItem>();
            if (item.IsEqualSelfId())
            {
                selfRankItemTransform = trans;
                break;
            }
        }

        if (selfRankItemTransform != null)
        {
            Vector3 worldPos = selfRankItemTransform.TransformPoint(Vector3.zero);
            // Centres the scroll view on the world position of the row's pivot.
            ScrollViewUtil.CenterOn(scrollView, worldPos, true);
        }
    }

    private void RecycleRankItem(Transform tf)
    {
        tf.GetComponent<TournamentRankItem>().Recycle();
    }
}
