/*
 * Drives the tournament level tab: it shows the round panel (qualifying, knockout or final) for
 * the last signed-up tournament, manages the scene download needed before a hole can be played,
 * and lists the room's players in a qualifying and a non-qualifying zone. The round, download and
 * play-hole code all read lastSignUpTnmtState, which SetLastSignUpTnmtAndSendRankRequest sets.
 * Show puts up a waiting view, and the static rank response handler later reaches this instance
 * through MainSceneWindowManager to call DisplayRoomUserRank. That method stores only per-row data
 * and positions in parallel lists. Update then spawns pooled row objects for rows inside the panel
 * and recycles rows that scroll out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using com.golf.proto;

public class TournamentLevelTabContent : MonoBehaviour
{

    private const int dl_scene_none = 0;//默认状态，也就是资源已经下好了
    private const int dl_scene_before = 1;//资源未下载
    private const int dl_scene_doing = 2;//资源下载中
    /// <summary>
    /// Set once the resources are known to be present or the download callback has fired; from this
    /// state the play-hole button is shown.
    /// </summary>
    private const int dl_scene_over = 3;

    /// <summary>
    /// Both are set in Show from the current tournament status grade, not from the last signed-up
    /// tournament.
    /// </summary>
    public UISprite tnmtGradeSprite;
    public UILabel tnmtGradeLabel;
    //qualify round content
    public GameObject qualifyRoundGo;//TournamentQualifyRound Content GameObject
    /// <summary>
    /// Fetched in Awake; SetWhichRoundActive keeps at most one of the three round panels active.
    /// </summary>
    TnmtQualifyRoundSc qualifyRoundSc;//script of TournamentQualifyRound Content

    //knockout round content
    public GameObject knockoutRoundGo;//TournamentKnockoutRound content GameObject
    TnmtKnockoutRoundSc knockoutRoundSc;

    //final round content
    public GameObject finalRoundGo;//TournamentFinalRound content GameObject
    TnmtFinalRoundSc finalRoundSc;

    /// <summary>
    /// Pooled in Awake and spawned on demand by UpdateRankItemActive, so only rows near the visible
    /// area have GameObjects.
    /// </summary>
    public GameObject rankItemPrefab;//prefab of RankItem

    //ExtraQuiliyRankZone
    public UIScrollView scrollView;
    /// <summary>
    /// Visible between Show and the arrival of the rank response; DisplayRoomUserRank hides it.
    /// </summary>
    public GameObject waitingServerRespContenGo;

    public GameObject qlfZoneGo;//GameObject of qualify rank zone
    public GameObject qlfZoneFlagGo;
    public GameObject qlfZoneItemsContainerGo;//container GameObject of qualify rank item
    /// <summary>
    /// Four parallel lists per zone share one index per row: rank, user item, local position inside
    /// the items container, and the next player's score (int.MaxValue for the zone's last row).
    /// DisplayRoomUserRank fills them, UpdateRankItemActive reads them and ClearRankData empties
    /// them.
    /// </summary>
    List<int> qlfZoneRankList = new List<int>();
    List<CCExTournamentRoomUserItem> qlfZoneItemList = new List<CCExTournamentRoomUserItem>();
    List<Vector3> qlfZoneLpList = new List<Vector3>();
    List<int> qlfZoneNextUserScoreList = new List<int>();

    public GameObject noQlfZoneGo;//GameObject of no qualify rank zone
    public GameObject noQlfZoneItemsContainerGo;//container GameObject of no qualify rank item
    List<int> noQlfZoneRankList = new List<int>();
    List<CCExTournamentRoomUserItem> noQlfZoneItemList = new List<CCExTournamentRoomUserItem>();
    List<Vector3> noQlfZoneLpList = new List<Vector3>();
    List<int> noQlfZoneNextUserScoreList = new List<int>();

    /// <summary>
    /// Holds an entry only while a row has a live pooled object, which stops UpdateRankItemActive
    /// from spawning the same row twice.
    /// </summary>
    Dictionary<CCExTournamentRoomUserItem, GameObject> bindRankItemDict = new Dictionary<CCExTournamentRoomUserItem, GameObject>();

    public TnmtInfoWindowSameScoreDialogScript sameScoreInfoDialog;
    /// <summary>
    /// Compared each frame with the scroll view's y by CheckScrollViewScroll to detect scrolling.
    /// </summary>
    float lastScrollViewY;

    public GameObject playHoleBtnGo;
    public UILabel playHoleBtnLabel;

    public GameObject dlSceneBtnGo;
    public UILabel dlSceneBtnLabel;

    public UIProgressBar dlScenePrgrsBar;
    public UILabel prgrsBarLabel;

    /// <summary>
    /// Period id, grade, type and nth of the last signed-up tournament, sent with the rank request.
    /// </summary>
    TnmtSpecLocal lastSignUpTnmtSpecLocal = new TnmtSpecLocal();
    CCTournamentState lastSignUpTnmtState;
    /// <summary>
    /// True when the last signed-up tournament differs in type or nth from the current one; the
    /// round panel then shows a completed round and Update stops refreshing live progress.
    /// </summary>
    bool isOldRankInfo = false;

    /// <summary>
    /// Scratch list reused by RecycleRankItems so all children are gathered before any is recycled.
    /// </summary>
    IList<GameObject> recycleList = new List<GameObject>();

    public UILabel rankColumnLabel;
    public UILabel playerColumnLabel;
    public UILabel scoreColumnLabel;
    public UILabel qualificationZoomLabel;
    public UILabel qualificationZoomTipLabel;


    /// <summary>
    /// Holds one of the dl_scene_* values; CheckDlSceneOnShow recomputes it on every Show.
    /// </summary>
    int dlSceneState;
    // Use this for initialization
    void Awake()
    {
        // The round scripts are fetched here, so InitDefaultTexts, Show and Update depend on Awake
        // having run first.
        SimpleObjectPool.CreatePool(rankItemPrefab, 10);
        qualifyRoundSc = qualifyRoundGo.GetComponent<TnmtQualifyRoundSc>();
        knockoutRoundSc = knockoutRoundGo.GetComponent<TnmtKnockoutRoundSc>();
        finalRoundSc = finalRoundGo.GetComponent<TnmtFinalRoundSc>();
        qualifyRoundSc.SetSimpleContent();
        knockoutRoundSc.SetSimpleContent();
        finalRoundSc.SetSimpleContent();
        scrollView.disableDragIfFits = true;
    }

    void Start()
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
        dlSceneBtnLabel.text = I18NUtil.GetValue("btn_download_resource");
        qualificationZoomLabel.text = I18NUtil.GetValue("tnmt_qualifition_zoom");
        qualificationZoomTipLabel.text = I18NUtil.GetValue("tnmt_qlf_zone_tip");
    }

    /// <summary>
    /// Order matters: round progress and the download check read lastSignUpTnmtState, then the
    /// waiting view recycles the previous rows until the new rank response arrives.
    /// </summary>
    public void Show()
    {
        NGUITools.SetActive(gameObject, true);
        InitRoundProgress();
        CheckDlSceneOnShow();
        DisplayWaitingServerAnim();
        sameScoreInfoDialog.InitForHide();
        scrollView.ResetPosition();
        int tnmtGrade=TournamentInfo.GetTournamentStatus().Grade;
        tnmtGradeLabel.text=TnmtInfoUtil.GetGradeText(tnmtGrade);
        tnmtGradeSprite.spriteName=TnmtInfoUtil.GetGradeSpriteName(tnmtGrade);

    }

    public void Hide()
    {
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// While any scene download is running a notice window is shown and nothing else happens; a
    /// download is started only from dl_scene_before, and clicks in other states are ignored.
    /// </summary>
    public void OnClickDlRsBtn()
    {
        if(DownLoadSceneHelper.IsDownloadingScene()){   
            string title = I18NUtil.GetValue("confirm_window_title_downloading_scene_rs");
            string content = I18NUtil.GetValue("confirm_window_content_downloading_scene_rs");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, null, null);
            return;
        }
        if (dlSceneState == dl_scene_before)
        {
            // Set before CheckToDlScene so DlSceneOverCallBack, which acts only in the doing
            // state, can move the state to over.
            dlSceneState = dl_scene_doing;
            VsModeCfgData md = GetTnmtVsModeCfgData();
            IList<int> sceneList = VsModeInfoUtil.GetVsModeAllScenes(md);
            DownLoadSceneHelper.CheckToDlScene(md, sceneList, DlSceneOverCallBack);  //执行联网操作
            UpdateUIToDlingScene();
        }
    }

    void UpdateUIToDlingScene()
    {
        NGUITools.SetActive(dlScenePrgrsBar.gameObject, true);
        NGUITools.SetActive(dlSceneBtnGo, false);
        NGUITools.SetActive(playHoleBtnGo, false);
        UpdateDlSceneDoingUI();
    }

    /// <summary>
    /// Ignored when the window manager is gone or this tab is inactive; the state then stays doing
    /// until the next Show recomputes it.
    /// </summary>
    void DlSceneOverCallBack(){
        Debug.LogError("DlSceneOverCallBack");
        if (MainSceneWindowManager.instance==null) {
            return;
        }
        if (gameObject.activeInHierarchy==false) {
            return;
        }
        if(dlSceneState==dl_scene_doing){
            dlSceneState=dl_scene_over;
            UpdatePlayHoleAble();
            NGUITools.SetActive(dlSceneBtnGo, false);
            NGUITools.SetActive(dlScenePrgrsBar.gameObject, false);
        }

    }

    /// <summary>
    /// Scenes and download size come from the 9-hole unlock config at the current grade, so the
    /// same lookup feeds the click handler, the show check and the per-second update.
    /// </summary>
    VsModeCfgData GetTnmtVsModeCfgData()
    {
        int grade = TournamentInfo.GetTournamentStatus().Grade;
        VsModeCfgData md = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, grade);
        return md;
    }

    /// <summary>
    /// Three outcomes: this mode is already downloading (progress shown), nothing is left to
    /// download (play-hole button shown), or a download button with the needed size is shown.
    /// </summary>
    void CheckDlSceneOnShow()
    {
        dlSceneState = dl_scene_none;
        if (dlSceneState == dl_scene_none)
        {
            VsModeCfgData md = GetTnmtVsModeCfgData();
            // Matching the running download's mode id lets a download started earlier resume its
            // progress display when the tab is reopened.
            if(DownLoadSceneHelper.GetDownloadingVsModeId()==md.m_Id){
                dlSceneState=dl_scene_doing;
                UpdateUIToDlingScene();
            }else{

                IList<int> sceneList = VsModeInfoUtil.GetVsModeAllScenes(md);
                long needDlSize = DownLoadSceneHelper.GetScenesNeedDownloadSize(sceneList);
                if (needDlSize == 0)
                {
                    dlSceneState = dl_scene_over;
                    UpdatePlayHoleAble();
                    NGUITools.SetActive(dlSceneBtnGo, false);
                    NGUITools.SetActive(dlScenePrgrsBar.gameObject, false);
                }
                else
                {
                    dlSceneState = dl_scene_before;
                    NGUITools.SetActive(dlSceneBtnGo, true);
                    // Replaces the localized text from InitDefaultTexts with one that carries the
                    // size to download.
                    dlSceneBtnLabel.text = "Download Resources(" + StringUtil.GetDlSizeDesc(needDlSize) + ")";
                    NGUITools.SetActive(playHoleBtnGo, false);
                    NGUITools.SetActive(dlScenePrgrsBar.gameObject, false);
                }
            }
        }
    }

    /// <summary>
    /// Called once per second from Update; nothing changes in the none and before states.
    /// </summary>
    void UpdateDlSceneState()
    {
        switch (dlSceneState)
        {
            case dl_scene_none://defalut state, use it 
                break;
            case dl_scene_before://need download resource but not download
                break;
            case dl_scene_doing://doing download resource
                VsModeCfgData md = GetTnmtVsModeCfgData();
                // Progress is refreshed only while the running download belongs to this
                // tournament's mode.
                if(DownLoadSceneHelper.GetDownloadingVsModeId()==md.m_Id){
                    UpdateDlSceneDoingUI();
                }

                break;
            // Re-evaluated every second because whether a hole can be played depends on the
            // tournament state over time.
            case dl_scene_over://already download resource
                UpdatePlayHoleAble();
                break;
        }
    }
	void UpdateDlSceneDoingUI(){
		long alreadyDlSize = DownLoadSceneHelper.GetAlreadyDlSzie();
		long totalSize = DownLoadSceneHelper.GetTotalSizeToBeDl();
		// Multiplying by 1f forces float division, for example 30 of 120 gives 0.25.
		float progress = alreadyDlSize * 1f / totalSize;
		dlScenePrgrsBar.value = progress;
		prgrsBarLabel.text = StringUtil.GetDlPrgrsDesc(alreadyDlSize, totalSize);
	}

    /// <summary>
    /// Shows the button with holes played against the type's maximum, then turns its collider on or
    /// off according to IsPlayHoleAble.
    /// </summary>
    void UpdatePlayHoleAble()
    {
        NGUITools.SetActive(playHoleBtnGo, true);
        int maxHole = TnmtTypeCfgData.GetData(lastSignUpTnmtState.Type).m_MaxHoleNum;
        playHoleBtnLabel.text = I18NUtil.GetValue("btn_play_hole_pNum", StringUtil.GetNumProgress(lastSignUpTnmtState.AllCnt, maxHole));
        if (TournamentInfo.IsPlayHoleAble(lastSignUpTnmtState))
        {
            NGUIUtil.SetBtnEnable(playHoleBtnGo.collider);
        }
        else
        {
            NGUIUtil.SetBtnDisable(playHoleBtnGo.collider);
        }
    }

    /// <summary>
    /// For old rank info the panel matching the finished tournament's type is shown as complete;
    /// type 0 also passes its nth, and any other type leaves the panels unchanged.
    /// </summary>
    void InitRoundProgress()
    {
        if (!isOldRankInfo)
        {
            UpdateRoundProgress();
        }
        else {
            switch (lastSignUpTnmtState.Type)
            {
                case 0:
                    SetWhichRoundActive(0);
                    qualifyRoundSc.SetRoundComplete(lastSignUpTnmtState.Nth);
                    break;
                case 1:
                    SetWhichRoundActive(1);
                    knockoutRoundSc.SetRoundComplete();
                    break;
                case 2:
                    SetWhichRoundActive(2);
                    finalRoundSc.SetRoundComplete();
                    break;
            }
        }
    }

    /// <summary>
    /// Uses the estimated server time so the round countdowns follow the server clock; type 3
    /// shares the qualifying panel with type 0.
    /// </summary>
    void UpdateRoundProgress()
    {
        long now = NetData.GetEstimateServerTime();
        switch (lastSignUpTnmtState.Type)
        {
            case 0:
            case 3:
                SetWhichRoundActive(0);
                qualifyRoundSc.UpdateSimpleContentByTnmtState(now, lastSignUpTnmtState);
                break;
            case 1:
                SetWhichRoundActive(1);
                knockoutRoundSc.UpdateSimpleContentByTnmtState(now, lastSignUpTnmtState);
                break;
            case 2:
                SetWhichRoundActive(2);
                finalRoundSc.UpdateSimpleContentByTnmtState(now, lastSignUpTnmtState);
                break;
        }
    }


    /// <summary>
    /// Values other than 0 to 3 leave every panel as it was.
    /// </summary>
    void SetWhichRoundActive(int type)
    {
        switch (type)
        {
            case 0:
            case 3:
                NGUITools.SetActive(qualifyRoundGo, true);
                NGUITools.SetActive(knockoutRoundGo, false);
                NGUITools.SetActive(finalRoundGo, false);
                break;
            case 1:
                NGUITools.SetActive(qualifyRoundGo, false);
                NGUITools.SetActive(knockoutRoundGo, true);
                NGUITools.SetActive(finalRoundGo, false);
                break;
            case 2:
                NGUITools.SetActive(qualifyRoundGo, false);
                NGUITools.SetActive(knockoutRoundGo, false);
                NGUITools.SetActive(finalRoundGo, true);
                break;
        }
    }

    /// <summary>
    /// isOldRankInfo comes from comparing type and nth of the last signed-up and current
    /// tournaments; the response is handled by the static OnReceiveTnmtRoomUsersItemResp.
    /// </summary>
    public void SetLastSignUpTnmtAndSendRankRequest()
    {
        lastSignUpTnmtState = TournamentInfo.GetLastSignUpTnmtState();
        CCTournamentStatus tnmtStatus = TournamentInfo.GetTournamentStatus();
        lastSignUpTnmtSpecLocal.Set(tnmtStatus.PeriodId, tnmtStatus.Grade, lastSignUpTnmtState.Type, lastSignUpTnmtState.Nth);
        CCTournamentState curTnmtState = TournamentInfo.GetCurrentTournamentState();
        if (TournamentInfo.IsSameTypeAndNth(lastSignUpTnmtState, curTnmtState))
        {
            isOldRankInfo = false;
        }
        else
        {
            isOldRankInfo = true;
        }
        TournamentInfo.SendTnmtNormalRankReq(lastSignUpTnmtSpecLocal, OnReceiveTnmtRoomUsersItemResp);
        Debug.LogError("lastSignUpTnmtState = " + lastSignUpTnmtState.Type + "," + lastSignUpTnmtState.Nth);
        Debug.LogError("curTnmtState = " + curTnmtState.Type + "," + curTnmtState.Nth);
    }

    /// <summary>
    /// Recycling here stops rows from a previous show from appearing while the new ranks are
    /// awaited.
    /// </summary>
    void DisplayWaitingServerAnim()
    {
        NGUITools.SetActive(waitingServerRespContenGo, true);
        RecycleRankItems();
        NGUITools.SetActive(qlfZoneGo, false);
        NGUITools.SetActive(noQlfZoneGo, false);
    }

    /// <summary>
    /// Clearing the lists and the binding dictionary afterwards lets UpdateRankItemActive start
    /// from an empty layout.
    /// </summary>
    void RecycleRankItems()
    {
        recycleList.Clear();
        for (int i = 0, imax = qlfZoneItemsContainerGo.transform.childCount; i < imax; i++)
        {
            recycleList.Add(qlfZoneItemsContainerGo.transform.GetChild(i).gameObject);
        }
        for (int i = 0, imax = noQlfZoneItemsContainerGo.transform.childCount; i < imax; i++)
        {
            recycleList.Add(noQlfZoneItemsContainerGo.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < recycleList.Count; i++)
        {
            RecycleRankItem(recycleList[i].transform);
        }
        recycleList.Clear();
        ClearRankData();
    }

    void ClearRankData()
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
    /// Lays out both zones top to bottom from zoneTopY. With 3 qualifiers the qualifying zone is
    /// (70+5)*3+40+5*2 = 275 high, its rows sit at y -40, -115 and -190 (integer 70/2 = 35, minus 5
    /// padding), and the next zone starts 275+5 lower.
    /// </summary>
    void DisplayRoomUserRank()
    {
        NGUITools.SetActive(waitingServerRespContenGo, false);
        RecycleRankItems();

        TnmtTypeCfgData tnmtTypeCfgData = TnmtTypeCfgData.GetData(lastSignUpTnmtState.Type);
        int promoteRank = tnmtTypeCfgData.m_PromoteRank;
        // The qualifying count comes from the type's promote rank.
        int qlfuCount = TournamentInfo.GetQualifyingPlayerCount(promoteRank, false);

        int rankItemHeight = 70;
        int rankItemlp = 5;

        int qlfZoneFlagHeight = 40;
        int rankZonePaddingBottom = 5;
        int zonepbLinepaddingV = 5;

        // zoneTopY is the running top y of the next zone. It starts near the panel's top
        // edge, for example panel height 600 gives 294.
        int zoneTopY = (int)scrollView.GetComponent<UIPanel>().height / 2 - 6;
        // Type 2 has no qualifying zone, so every player goes into the non-qualifying zone.
        if (lastSignUpTnmtState.Type == 2)
        {
            qlfuCount = 0;
            NGUITools.SetActive(qlfZoneGo, false);
        }
        else
        {
            //qualification zone
            NGUITools.SetActive(qlfZoneGo, true);
            // Every row adds a 5 gap, plus the 40 high flag at the bottom and padding at top and
            // bottom.
            int zoneHeight = ((rankItemHeight + rankItemlp) * qlfuCount) + qlfZoneFlagHeight + rankZonePaddingBottom * 2;
            qlfZoneGo.GetComponent<UIWidget>().height = zoneHeight;
            Vector3 ccLp = qlfZoneGo.transform.localPosition;//Cache Content Local Position
            ccLp.y = zoneTopY;
            qlfZoneGo.transform.localPosition = ccLp;

            zoneTopY = zoneTopY - zoneHeight - zonepbLinepaddingV;
            float itemy = -rankItemHeight / 2 - rankZonePaddingBottom;
            for (int i = 0; i < qlfuCount; i++)
            {
                int rank = TournamentInfo.GetRank(i, false);
                CCExTournamentRoomUserItem item = TournamentInfo.GetExRoomUserItem(i, false);
                // The last row of each zone keeps int.MaxValue, so same-score links are never
                // carried across the zone boundary.
                int nextUserScore = int.MaxValue;
                if (i < qlfuCount - 1)
                {
                    nextUserScore = TournamentInfo.GetExRoomUserItem(i + 1, false).UserItem.TScoreData.ClubCnt;
                }

                qlfZoneRankList.Add(rank);
                qlfZoneItemList.Add(item);
                qlfZoneLpList.Add(new Vector3(0, itemy, 0));
                qlfZoneNextUserScoreList.Add(nextUserScore);
                itemy = itemy - rankItemHeight - rankItemlp;
            }
            Vector3 flagLp = qlfZoneFlagGo.transform.localPosition;
            // Puts the flag's center 5 above the zone's bottom edge, for example -275+5+20 = -250.
            flagLp.y = -zoneHeight + rankZonePaddingBottom + qlfZoneFlagHeight / 2;
            qlfZoneFlagGo.transform.localPosition = flagLp;
        }


        //zone with no qualification
        int roomPlayersCount = TournamentInfo.GetRoomPlayersCount(false);
        // With no players outside the qualifying places the non-qualifying zone is hidden.
        int noQlfuCount = roomPlayersCount - qlfuCount;
        if (lastSignUpTnmtState.Type == 2)
        {
            noQlfuCount = roomPlayersCount;
        }
        if (noQlfuCount == 0)
        {
            NGUITools.SetActive(noQlfZoneGo, false);
        }
        else
        {
            NGUITools.SetActive(noQlfZoneGo, true);
            // Gaps are counted only between rows here, for example 4 players give 70*4+5*3+10 =
            // 305.
            int itemcHeight = rankItemHeight * noQlfuCount + rankItemlp * (noQlfuCount - 1) + rankZonePaddingBottom * 2;
            noQlfZoneGo.GetComponent<UIWidget>().height = itemcHeight;
            Vector3 ccLp = noQlfZoneGo.transform.localPosition;//Cache Content Local Position
            ccLp.y = zoneTopY;
            noQlfZoneGo.transform.localPosition = ccLp;

            zoneTopY = zoneTopY - itemcHeight - zonepbLinepaddingV;
            float itemy = -rankItemHeight / 2 - rankZonePaddingBottom;
            // Equals qlfuCount normally and 0 for type 2, so every player appears in exactly one
            // zone.
            int startIndex = roomPlayersCount - noQlfuCount;
            for (int i = startIndex; i < roomPlayersCount; i++)
            {
                int rank = TournamentInfo.GetRank(i, false);
                CCExTournamentRoomUserItem item = TournamentInfo.GetExRoomUserItem(i, false);
                int nextUserScore = int.MaxValue;
                if (i < roomPlayersCount - 1)
                {
                    nextUserScore = TournamentInfo.GetExRoomUserItem(i + 1, false).UserItem.TScoreData.ClubCnt;
                }

                noQlfZoneRankList.Add(rank);
                noQlfZoneItemList.Add(item);
                noQlfZoneLpList.Add(new Vector3(0, itemy, 0));
                noQlfZoneNextUserScoreList.Add(nextUserScore);
                itemy = itemy - rankItemHeight - rankItemlp;
            }
        }

        // Rows are spawned right away so ScrollToTnmtSelfRank, which searches spawned children
        // only, can find the player's row when it is among them.
        UpdateRankItemsActiveable();
        scrollView.ResetPosition();
        ScrollToTnmtSelfRank();
    }

    /// <summary>
    /// Static so it can serve as the request callback; it acts only on an ok result while the grade
    /// window is in normal display and this tab is active, otherwise the waiting view stays up.
    /// </summary>
    public static void OnReceiveTnmtRoomUsersItemResp(object respObj)
    {
        Debug.LogError("OnReceiveTnmtRoomUsersItemResp");
        CCGetTournamentRoomUserItemsResponse resp = (CCGetTournamentRoomUserItemsResponse)respObj;
        if (resp.Result == ResultCode.ok)
        {
            if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.tnmtGradeInfoWindow.IsInNormalDisplay() && MainSceneWindowManager.instance.tnmtGradeInfoWindow.gradeTabContentGo.activeInHierarchy)
            {
                MainSceneWindowManager.instance.tnmtGradeInfoWindow.gradeTabContentScript.DisplayRoomUserRank();
            }
        }
      
    }

    /// <summary>
    /// Progress and download state refresh once per second; row visibility and scroll checks run
    /// every frame.
    /// </summary>
    void Update()
    {
        if (IsUpdateByTime())
        {
            if (!isOldRankInfo)
            {
                UpdateRoundProgress();
            }
            UpdateDlSceneState();
        }
        UpdateRankItemsActiveable();
        CheckScrollViewScroll();
    }

    /// <summary>
    /// The same-score dialog is placed from an item's center y, which no longer matches once the
    /// content moves, so any scroll hides it.
    /// </summary>
    void CheckScrollViewScroll()
    {
        if (lastScrollViewY != scrollView.transform.localPosition.y)
        {
            if (sameScoreInfoDialog.IsVisible())
            {
                sameScoreInfoDialog.Hide();
            }
            lastScrollViewY = scrollView.transform.localPosition.y;
        }
    }
    void UpdateRankItemsActiveable()
    {
        UpdateRankItemActive(scrollView.panel, qlfZoneGo, qlfZoneItemsContainerGo, qlfZoneRankList, qlfZoneItemList, qlfZoneLpList, qlfZoneNextUserScoreList);
        UpdateRankItemActive(scrollView.panel, noQlfZoneGo, noQlfZoneItemsContainerGo, noQlfZoneRankList, noQlfZoneItemList, noQlfZoneLpList, noQlfZoneNextUserScoreList);
    }

    /// <summary>
    /// Subtracting 1 instead of resetting keeps leftover time, for example frames of 0.6 and 0.6
    /// give true with 0.2 carried over.
    /// </summary>
    float timeAccu = 0;
    bool IsUpdateByTime()
    {
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1)
        {
            timeAccu--;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the score window for the clicked row's user within the last signed-up tournament.
    /// </summary>
    public void OnClickItem(GameObject go)
    {
        MainSceneWindowManager.instance.playerTournamentScoreWindow.Show(lastSignUpTnmtState, go.GetComponent<TournamentRankItem>().exRoomUserItem, true);
    }

    public void OnClickSameScore(CCExTournamentRoomUserItem p1Item, float itemCenterY)
    {
        // Gets the player ranked right after p1; when there is none the dialog is left untouched.
        CCExTournamentRoomUserItem p2Item = TournamentInfo.GetUserNextExRoomUserItem(p1Item.SUserData.Id, false);
        if (p2Item == null)
        {
            return;
        }
        sameScoreInfoDialog.PrepareToShowOrHide(lastSignUpTnmtState, p1Item, p2Item, itemCenterY);
    }

    public void RebuildScrollView()
    {
        scrollView.GetComponent<UIPanel>().SetDirty();
    }

    /// <summary>
    /// Culls rows against the panel: visible rows without an object get a pooled one, and culled
    /// rows lose theirs unless the row is being pressed.
    /// </summary>
    void UpdateRankItemActive(UIPanel panel, GameObject zoneGo, GameObject zoneItemCtnGo, List<int> zoneRankList,
        List<CCExTournamentRoomUserItem> zoneItemList, List<Vector3> zoneLpList, List<int> zoneNextUserScoreList)
    {
        // Corners are converted into the container's local space so they can be compared with the
        // stored local row positions.
        Vector3[] panelCorners = panel.worldCorners;
        for (int i = 0; i < 4; i++)
        {
            Vector3 corner = panelCorners[i];
            corner = zoneItemCtnGo.transform.InverseTransformPoint(corner);
            panelCorners[i] = corner;
        }

        for (int i = 0; i < zoneLpList.Count; i++)
        {
            CCExTournamentRoomUserItem item = zoneItemList[i];
            //check whether the next user is self
            bool isSelfNext = false;
            int nextUserIndex = i + 1;
            // Only the next row in the same zone is checked, so the last row of a zone never gets
            // this flag.
            if (nextUserIndex < zoneLpList.Count && zoneItemList[nextUserIndex].SUserData.Id.Equals(UserInfo.baseData.Id))
            {
                isSelfNext = true;
            }
            GameObject rankItem = null;
            bindRankItemDict.TryGetValue(item, out rankItem);
            bool isCullItem = ScrollViewUtil.IsCullItem(UIScrollView.Movement.Vertical, panelCorners, zoneItemCtnGo.transform, zoneLpList[i], new Vector3(1f, 1f, 1f), 75);
            if (!isCullItem)
            {
                if (rankItem == null)
                {
                    int rank = zoneRankList[i];
                    int nextUserScore = zoneNextUserScoreList[i];
                    // Marks the row when the next player's club count equals this one, which
                    // enables the same-score action.
                    bool isUp = nextUserScore == item.UserItem.TScoreData.ClubCnt ? true : false;
                    GameObject rankItemGo = SimpleObjectPool.Spawn(rankItemPrefab, zoneItemCtnGo.transform);
                    UIEventListener.Get(rankItemGo).onClick = OnClickItem;
                    TournamentRankItem rankItemSc = rankItemGo.GetComponent<TournamentRankItem>();
                    int maxHole = TournamentInfo.GetTnmtMaxHole(false);
                    rankItemSc.UpdateData(i, rank, maxHole, item, isUp, isSelfNext, true);
                    rankItemSc.SetClickSameScoreAction(OnClickSameScore);
                    rankItemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
                    NGUIUtil.NotifyParentHasChanged(rankItemGo.transform);
                    rankItemGo.transform.localPosition = zoneLpList[i];
                    bindRankItemDict.Add(item, rankItemGo);
                }
            }
            else//cull item
            {
                if (rankItem != null)
                {
                    // A pressed row is kept so a press in progress is not cut off by recycling.
                    if (UICamera.IsPressed(rankItem) == false)
                    {
                        RecycleRankItem(rankItem.transform);
                        bindRankItemDict.Remove(item);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the row to the pool through its own Recycle.
    /// </summary>
    void RecycleRankItem(Transform tf)
    {
        tf.GetComponent<TournamentRankItem>().Recycle();
    }

    /// <summary>
    /// Searches both containers' spawned rows; a match in the non-qualifying zone overrides one
    /// found in the qualifying zone.
    /// </summary>
    public void ScrollToTnmtSelfRank()
    {
        Transform trans = null;
        //content qualify zone
        int childCount = qlfZoneItemsContainerGo.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform t = qlfZoneItemsContainerGo.transform.GetChild(i);
            TournamentRankItem item = t.GetComponent<TournamentRankItem>();
            if (item.IsEqualSelfId())
            {
                trans = t;
                break;
            }
        }
        //content no qualify zone
        childCount = noQlfZoneItemsContainerGo.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform t = noQlfZoneItemsContainerGo.transform.GetChild(i);
            TournamentRankItem item = t.GetComponent<TournamentRankItem>();
            if (item.IsEqualSelfId())
            {
                trans = t;
                break;
            }
        }

        // When the player's row is not spawned, the scroll position stays as reset.
        if (trans != null)
        {
            Vector3 selfWorldPos = trans.TransformPoint(new Vector3(0, 0, 0));
            ScrollViewUtil.CenterOn(scrollView, selfWorldPos, true);
        }

    }

}
