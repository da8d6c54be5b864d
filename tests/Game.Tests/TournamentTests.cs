/*
 * Tournament and match-mode screens are driven in two ways. TournamentTests feeds hand-built
 * server messages into the client. Its constructor loads the shipped tables, starts the player,
 * syncs a tournament config, pins server time to a fixed now and loads the main scene; Status and
 * State then build a six-stage schedule that ReceiveStatus hands to TournamentInfo.
 * TournamentServerTests starts the server, seeds account 900001 and waits for the client's own
 * status request. Its tests change that account's server-side entry, trigger a request, and use
 * RunUntil until windows, labels and balances reflect the answer.
 */
using System;
using com.golf.proto;
using UnityEngine;
using Xunit;

// Tournaments and match modes, driven as the player and the server drive them.
public class TournamentTests : EngineTest
{
    /// <summary>
    /// One hour in milliseconds (60 × 60 × 1000), the unit of every stage time below.
    /// </summary>
    const long Hour = 3600000;
    /// <summary>
    /// Captured once per test instance and also set as server time, so stage countdowns depend only
    /// on the waits each test adds.
    /// </summary>
    readonly long now = MyTimeUtil.CurrentTimeMillis();

    public TournamentTests()
    {
        LoadShippedTables();
        player.Start();
        // The config is synced before server time is set and the main scene loads, so screens
        // built afterwards see a must-play count of 3 and both scales at 1.
        ConfigInfo.SyncConfig(CCConfig.CreateBuilder().SetTnmtConfig(CCTnmtConfig.CreateBuilder()
            .SetSignUpMustPlayCnt(3).SetReserveTimeScale(1f).SetPromoteRankScale(1f).Build()).Build());
        NetData.SetServerTime(now);
        LoadingSceneLogic.LoadToMainScene();
        player.Frame();
        player.Frame();
    }

    static MainSceneWindowManager Windows { get { return MainSceneWindowManager.instance; } }

    // Q1 runs now; Q2, Q3, the knockout, the final and the rest follow a day apart.
    CCTournamentStatus Status(int grade, int q1State, int q1AllCnt)
    {
        // Period 7 is fixed. Only the grade and Q1's state and count vary between tests.
        CCTournamentStatus.Builder b = CCTournamentStatus.CreateBuilder().SetPeriodId(7).SetGrade(grade);
        // Q1 began an hour ago and ends 24 hours from now, so after a few seconds of waiting its
        // countdown reads "Round ends in 23:".
        b.StatesList.Add(State(0, 0, q1State, now - Hour, now + 24 * Hour, q1AllCnt));
        b.StatesList.Add(State(0, 1, 0, now + 24 * Hour, now + 48 * Hour, 0));
        b.StatesList.Add(State(0, 2, 0, now + 48 * Hour, now + 72 * Hour, 0));
        b.StatesList.Add(State(1, 0, 0, now + 72 * Hour, now + 96 * Hour, 0));
        // This stage starts 96 hours ahead. After the test's waits, the final's label reads "Round
        // begins in 3d 23:", which is 96 hours less a few seconds.
        b.StatesList.Add(State(2, 0, 0, now + 96 * Hour, now + 120 * Hour, 0));
        b.StatesList.Add(State(3, 0, 0, now + 120 * Hour, now + 168 * Hour, 0));
        return b.Build();
    }

    static CCTournamentState State(int type, int nth, int state, long start, long end, int allCnt)
    {
        // Type and nth identify the stage, state and allCnt carry its progress, and start and end
        // are in milliseconds.
        return CCTournamentState.CreateBuilder().SetType(type).SetNth(nth).SetState(state)
            .SetStartTime(start).SetEndTime(end).SetAllCnt(allCnt).Build();
    }

    void ReceiveStatus(CCTournamentStatus status)
    {
        TournamentInfo.SyncTournamentStatus(CCGetTournamentStatusResponse.CreateBuilder().SetResult(ResultCode.ok).SetStatus(status).Build());
    }

    [Fact]
    public void RulesShowOnceADayBeforeSignUpThenRoundsAndPrizeTablesShow()
    {
        // Grade 0, with Q1's state and count both 0.
        ReceiveStatus(Status(0, 0, 0));
        Windows.tnmtPreviewWindow.Show();
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/tnmtPreviewWindow/joinBtnGo");
        player.Command("wait 0.5");
        Assert.True(Windows.tournamentRulesWindow.IsInNormalDisplay());
        // Showing the rules once marks them as shown for the day, so the check turns false at
        // once.
        Assert.False(TournamentInfo.IsToShowTournamentRulesWindow());
        // Saved at once, so the next start knows it too.
        Assert.Equal(GameData.Instance().settingData.lastShowTnmtRuleTime, RWData.Load<SettingData>(SettingData.prefsKey).lastShowTnmtRuleTime);
        player.Command("click MainSceneWindowManager/tournamentRulesWindow/ContinueBtn");
        player.Command("wait 0.5");
        Assert.True(Windows.selectTournamentLevelsWindow.IsInNormalDisplay());

        // The same day the join goes straight to the grade choice.
        player.Command("back");
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/tnmtPreviewWindow/joinBtnGo");
        player.Command("wait 0.5");
        Assert.True(Windows.selectTournamentLevelsWindow.IsInNormalDisplay());
        Assert.False(Windows.tournamentRulesWindow.gameObject.activeSelf);

        player.Command("back");
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/tnmtPreviewWindow/roundsBtnGo");
        player.Command("wait 1.5");
        string ls = player.Command("ls");
        // Each ls entry ends in a newline, so the trailing \n pins the exact window path rather
        // than a child of it.
        Assert.Contains("MainSceneWindowManager/tnmtRoundsInfoWindow\n", ls);
        Assert.Contains("qualifyRoundSc/timeLabel: Round ends in 23:", ls);
        Assert.Contains("finalRoundSc/timeLabel: Round begins in 3d 23:", ls);

        // Opened directly on the pro tab. Its coin label is formatted with a thousands separator.
        Windows.tnmtAllGradePrizesWindow.Show(TnmtAllGradePrizesWindow.tab_pro);
        player.Command("wait 0.5");
        ls = player.Command("ls");
        Assert.Contains("MainSceneWindowManager/tnmtAllGradePrizesWindow\n", ls);
        Assert.Contains("coinNumLabel: 3,000\n", ls);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void MatchModeCardsShowLocksHeatAndRulesAndOnlyAnUnlockedModeIsChosen()
    {
        CCVsModeStatus.Builder status = CCVsModeStatus.CreateBuilder();
        // Mode 0 is unlocked with a cup value of 120, while the player's own base data holds 100.
        // Modes 1 and 2 are locked.
        status.MstatesList.Add(CCVsModeState.CreateBuilder().SetModeId(0).SetUlck(true).SetCup(120).Build());
        status.MstatesList.Add(CCVsModeState.CreateBuilder().SetModeId(1).SetUlck(false).Build());
        status.MstatesList.Add(CCVsModeState.CreateBuilder().SetModeId(2).SetUlck(false).Build());
        VsModeInfo.SyncGetVsModeStatusResp(CCGetVsModeStatusResponse.CreateBuilder().SetResult(0).SetStatus(status.Build()).Build());
        CCGetVsModeRoomStatusResponse.Builder rooms = CCGetVsModeRoomStatusResponse.CreateBuilder().SetResult(0);
        // Only mode 0 gets a room status, with a count of 40.
        rooms.StatusList.Add(CCVsModeRoomStatus.CreateBuilder().SetVsModeId(0).SetCnt(40).Build());
        VsModeInfo.SyncVsModeRoomStatusResp(rooms.Build());
        UserInfo.SyncBaseData(CCBaseData.CreateBuilder().SetCup(100).Build());

        Windows.individualMatchChooseWindow.Show();
        player.Command("wait 0.5");
        IndividualMatchChooseWindowItem[] cards = Windows.individualMatchChooseWindow.GetComponentsInChildren<IndividualMatchChooseWindowItem>();
        Assert.Equal(3, cards.Length);
        Assert.True(cards[0].roomInfoContent.activeSelf);
        // The card shows the mode's own cup value of 120, not the player's 100.
        Assert.Equal("120/400", cards[0].maxCupAvaliableLabel.text);
        Assert.True(cards[1].lockContent.activeSelf);
        Assert.Contains("200", cards[1].unlockTipLabel.text);
        Assert.Equal(40, VsModeInfo.GetVsModeRoomStatus(cards[0].GetVsModeId()).Cnt);

        // The rules are on the back of the card.
        UICamera.Notify(cards[1].infoBtnGo, "OnClick", null);
        player.Command("wait 0.5");
        Assert.True(cards[1].backContent.activeSelf);
        Assert.Contains("2", cards[1].windValueLabel.text);

        // Clicking locked card 2 leaves the choose window up. Clicking unlocked card 0 opens
        // matching and records a start time.
        UICamera.Notify(cards[2].gameObject, "OnClick", null);
        player.Command("wait 0.5");
        Assert.True(Windows.individualMatchChooseWindow.IsInNormalDisplay());
        UICamera.Notify(cards[0].gameObject, "OnClick", null);
        player.Command("wait 0.5");
        Assert.True(Windows.matchingWindow.IsInNormalDisplay());
        Assert.True(MatchingWindow.startMatchTime > 0);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void DebugLeaderboardAndHonourDataAreBuilt()
    {
        // Both item lists of the generated leaderboard hold 100 entries. The last entry's league
        // level is 10, names differ, and the end time lies ahead.
        CCGetLeaderboardResponse ldbd = LeaderboardTest.Gen_CCGetLeaderboardResponse();
        Assert.Equal(100, ldbd.LeagueItemsCount);
        Assert.Equal(100, ldbd.LwLeagueItemsCount);
        Assert.Equal(10, ldbd.GetLeagueItems(99).SUserData.LeagueLv);
        Assert.NotEqual(ldbd.GetLeagueItems(0).SUserData.Name, ldbd.GetLeagueItems(1).SUserData.Name);
        Assert.True(ldbd.EndTime > MyTimeUtil.CurrentTimeMillis());

        // The generated history lists hold 8 items each, and the best lists hold 4, with a zero
        // count for the first world item.
        CCHistoryRankStatus history = ProtoTest.GenHistoryRankStatus();
        Assert.Equal(8, history.WorldLdbdItemsList.Count);
        Assert.Equal(8, history.TnmtItemsList.Count);
        CCBestHistoryRankStatus best = ProtoTest.GenBestHistoryRankStatus();
        Assert.Equal(4, best.WorldLdbdItemsList.Count);
        Assert.Equal(4, best.TnmtItemsList[3].GradeCntsList.Count);
        Assert.Equal(0, best.WorldLdbdItemsList[0].Cnt);
    }
}

// The same jobs with the server stand-in's answers, logged in as the seeded account.
public class TournamentServerTests : EngineTest
{
    /// <summary>
    /// The server's own record for the seeded account. Tests change its coins or entry directly and
    /// read the balance the server keeps.
    /// </summary>
    readonly ServerAccount account;

    public TournamentServerTests()
    {
        // The account is seeded before the player starts, so the client comes up as 900001.
        StartServer(0);
        SaveSeedAccount();
        account = server.data.accounts["900001"];
        player.Start();
        // The main window asks for the tournament status.
        Assert.True(RunUntil(() => TournamentInfo.GetTournamentStatus() != null));
    }

    static MainSceneWindowManager Windows { get { return MainSceneWindowManager.instance; } }

    void Click(string path)
    {
        // A click is sent only once the object exists and its enclosing window accepts touches.
        // The path doubles as the failure message, so a timeout names the element.
        Assert.True(RunUntil(() => GameObject.Find(path) != null && GameObject.Find(path).GetComponentInParent<BaseWindow>().IsWindowTouchable()), path);
        player.Command("click " + path);
    }

    void SignUp(int grade)
    {
        // Sends the sign-up request directly, without the screens, and waits until the returned
        // status carries the grade.
        NetMgr.Instance().SendMsgHandle.SignUpTournamentRequest(grade);
        Assert.True(RunUntil(() => TournamentInfo.GetTournamentStatus().Grade == grade));
    }

    [Fact]
    public void StatusAndStageClockFollowTheServer()
    {
        Assert.Equal(TournamentInfo.state_q1_contest, TournamentInfo.GetDetailState());
        // The server's hole count changes, but the client has not asked again, so its count stays
        // 0 after half a second.
        server.tournament.EntryOf(account).holeCnt = 4;
        player.Command("wait 0.5");
        Assert.Equal(0, TournamentInfo.GetTournamentStatus().StatesList[0].AllCnt);

        // Q1's play ends its reserve time before its end: the stage moves and the client asks again.
        NetData.SetServerTime(TournamentInfo.GetTournamentStatus().StatesList[0].EndTime - 60000);
        // Moving the clock alone changes the detail state, with no message exchanged. The request
        // that follows brings back the count of 4.
        Assert.Equal(TournamentInfo.state_q1_settlement, TournamentInfo.GetDetailState());
        Assert.True(RunUntil(() => TournamentInfo.GetTournamentStatus().StatesList[0].AllCnt == 4));
    }

    [Fact]
    public void SigningUpPaysTheGradeFeeAndTooFewCoinsLeadToTheCoinShop()
    {
        Windows.tnmtPreviewWindow.Show();
        Click("MainSceneWindowManager/tnmtPreviewWindow/joinBtnGo");
        Click("MainSceneWindowManager/tournamentRulesWindow/ContinueBtn");
        Click("MainSceneWindowManager/selectTournamentLevelsWindow/amateurBtnGo");
        // Rules, Continue and the amateur grade lead to the fee window, which shows a fee of 500.
        Assert.True(RunUntil(() => Windows.tournamentFeeWindow.IsInNormalDisplay()));
        Assert.Equal("500", Windows.tournamentFeeWindow.tnmtEntryFeeValueLabel.text);
        Click("MainSceneWindowManager/tournamentFeeWindow/coinBtnGo");
        // While the sign-up is pending the waiting window is up; it closes when the confirm window
        // appears.
        Assert.True(Windows.waitingServerRespWindow.gameObject.activeSelf);
        Assert.True(RunUntil(() => Windows.confirmWindow.IsInNormalDisplay()));
        Assert.False(Windows.waitingServerRespWindow.gameObject.activeSelf);
        // Paying 500 leaves 4500 both on the server and in the client's base data.
        Assert.Equal(4500, account.coin);
        Assert.Equal(4500, UserInfo.baseData.Coin);
        Assert.True(TournamentInfo.IsPlayerSignedUpTheTournament());
        Click("MainSceneWindowManager/confirmWindow/okBtnGo");
        Assert.True(RunUntil(() => Windows.tnmtPreviewWindow.IsInNormalDisplay()));
        Assert.Empty(EngineLoop.Exceptions);

        // Short of the master grade's fee, the player is sent to buy coins (the shop reads the
        // match-mode status the main screen asks for).
        Assert.True(VsModeInfo.HasReceiveVsModeStatus());
        // Coins drop to 100 on the server and are synced to the client, whose fee check reads its
        // own copy.
        account.coin = 100;
        UserInfo.SyncBaseData(account.ToUserData().BaseData);
        // The server entry's state goes back to 0 so the account can sign up again.
        server.tournament.EntryOf(account).state = 0;
        // The preview window is dismissed so the grade selection opens on its own.
        Windows.tnmtPreviewWindow.SetDisappeared();
        Windows.selectTournamentLevelsWindow.Show();
        Click("MainSceneWindowManager/selectTournamentLevelsWindow/masterBtnGo");
        Click("MainSceneWindowManager/tournamentFeeWindow/coinBtnGo");
        // Confirming here opens the shop with the pay-coin reason, and no coins are taken.
        Click("MainSceneWindowManager/confirmWindowEx/okBtnGo");
        Assert.True(RunUntil(() => Windows.shopWindow.gameObject.activeSelf));
        Assert.Equal(PayReasonType.paycoin, ShopInfo.payReason);
        Assert.Equal(100, account.coin);
    }

    [Fact]
    public void GradeScreenShowsProgressAndTheRankingWithItsZoneAndPlayingLeadsToMatchmaking()
    {
        SignUp(0);
        Windows.tnmtGradeInfoWindow.Show();
        TournamentLevelTabContent tab = Windows.tnmtGradeInfoWindow.gradeTabContentScript;
        // The tab script may still be null when the window opens, so the wait checks for it before
        // reading the ranking container.
        Assert.True(RunUntil(() => tab != null && tab.noQlfZoneItemsContainerGo.transform.childCount > 0));
        player.Command("wait 0.5");
        Assert.Equal("Play hole 0/9", tab.playHoleBtnLabel.text);
        // Three seeded players have played enough holes to qualify; the new player has not.
        Assert.Equal(3, tab.qlfZoneItemsContainerGo.transform.childCount);
        TournamentRankItem self = tab.noQlfZoneItemsContainerGo.transform.GetChild(0).GetComponent<TournamentRankItem>();
        Assert.True(self.IsEqualSelfId());
        // Behind the three qualifiers, the new player ranks fourth, at the top of the
        // non-qualifying zone.
        Assert.Equal("4", self.rankLabel.text);
        Assert.Equal("Birdie", tab.qlfZoneItemsContainerGo.transform.GetChild(0).GetComponent<TournamentRankItem>().nameLabel.text);

        Click("MainSceneWindowManager/tnmtGradeInfoWindow/gradeTabContentGo/playHoleBtnGo");
        Click("MainSceneWindowManager/playHoleConfirmWindow/readyBtnGo");
        Assert.True(RunUntil(() => Windows.matchingWindow.IsInNormalDisplay()));
        // Play and ready lead to matchmaking titled for grade 0.
        Assert.Equal("Rookie tournament", Windows.matchingWindow.titleLabel.text);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void RoundResultShowsItsPanelsAndTheRewardIsClaimedOnce()
    {
        SignUp(0);
        ServerTournament.Entry self = server.tournament.EntryOf(account);
        // State 5, nine holes and a score of 80 are set on the server. The status request then
        // lets the client see that the result is ready.
        self.state = 5;
        self.holeCnt = 9;
        self.curScore = 80;
        NetMgr.Instance().SendMsgHandle.GetTournamentStatusRequest();
        Assert.True(RunUntil(TournamentInfo.IsTnmtResultReady));
        // Balance before the reward, used to compare after the claim.
        long coin = account.coin;

        TournamentResultWindow window = Windows.tournamentResultWindow;
        window.Show();
        Assert.True(RunUntil(() => window.resultPanelSc.rankLabel.gameObject.activeSelf && window.resultPanelSc.rankLabel.text.Length > 0));
        // A score of 80 ranks second of the four entries.
        Assert.Equal("Rank 2/4", window.resultPanelSc.rankLabel.text);
        Assert.True(window.resultPanelSc.sucLabel.gameObject.activeSelf);
        player.Command("wait 0.5");
        // Each Next steps forward through the result, ranking and progress panels; the third one
        // closes the window.
        player.Command("click MainSceneWindowManager/tournamentResultWindow/nextBtnGo");
        Assert.True(RunUntil(() => window.rankPanelSc.gameObject.activeSelf));
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/tournamentResultWindow/nextBtnGo");
        Assert.True(RunUntil(() => window.progressPanelSc.gameObject.activeSelf));
        player.Command("wait 0.5");
        player.Command("click MainSceneWindowManager/tournamentResultWindow/nextBtnGo");
        Assert.True(RunUntil(() => !window.gameObject.activeSelf));
        // Rank 2 of grade 0 is worth 600 coins; the reward window shows its three items, a line each.
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing()));
        Assert.Equal(3, Windows.rewardWindow.rewardLabel.text.Split('\n').Length);
        Assert.EndsWith("\nCoins X600", Windows.rewardWindow.rewardLabel.text);
        // Both the server and the client balances gain exactly 600.
        Assert.Equal(coin + 600, account.coin);
        Assert.Equal(coin + 600, UserInfo.baseData.Coin);
        Assert.False(Windows.waitingServerRespWindow.IsInNormalDisplay());

        // Reopening after the claim does not keep the window up, and a repeated reward request
        // leaves the balance at coin + 600.
        window.Show();
        player.Command("wait 0.5");
        Assert.False(window.gameObject.activeSelf);
        TournamentInfo.SendGetTnmtRewardReq();
        player.Command("wait 1");
        Assert.Equal(coin + 600, account.coin);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void RanksBeforeAndAfterATournamentMatchFeedTheRankUpgradeCheck()
    {
        SignUp(0);
        TournamentInfo.InitAndSendGetBeforeMatchRankIndex();
        Assert.True(RunUntil(() => TournamentInfo.beforeMatchTnmtRankIndex != -1));
        // The index is the rank minus one. Fourth place gives 3, and score 80's second place gives
        // 1.
        Assert.Equal(3, TournamentInfo.beforeMatchTnmtRankIndex);

        server.tournament.EntryOf(account).curScore = 80;
        TournamentInfo.InitAndSendGetAfterMatchRankIndex();
        Assert.True(RunUntil(() => TournamentInfo.afterMatchTnmtRankIndex != -1));
        Assert.Equal(1, TournamentInfo.afterMatchTnmtRankIndex);

        // The match is set to the tournament mode found at table entry (1, 0), so the upgrade
        // check applies.
        TournamentInfo.SetMatchVsModeId(VsModeCfgData.GetData(1, 0).m_Id);
        // Ranks 4 and 2 both lie in Q1's promotion zone (the top 50): no upgrade.
        Assert.False(TournamentInfo.IsShowTnmtRankUpgradeWindow());
        // Fifty more players above drop the player out of the zone; a score of 200 brings it to rank 1.
        for (int i = 0; i < 50; i++)
        {
            // Fifty grade-0 entries with scores from 100 to 149 all outrank the player's 80,
            // pushing it below the top 50 before the match.
            server.tournament.entries["p" + i] = new ServerTournament.Entry { id = "p" + i, name = "P" + i, grade = 0, state = 1, curScore = 100 + i };
        }
        TournamentInfo.InitAndSendGetBeforeMatchRankIndex();
        Assert.True(RunUntil(() => TournamentInfo.beforeMatchTnmtRankIndex != -1));
        // A score of 200 beats every entry: rank 1 afterwards, moving from outside the zone into
        // it, so the check turns true.
        server.tournament.EntryOf(account).curScore = 200;
        TournamentInfo.InitAndSendGetAfterMatchRankIndex();
        Assert.True(RunUntil(() => TournamentInfo.afterMatchTnmtRankIndex != -1));
        Assert.True(TournamentInfo.IsShowTnmtRankUpgradeWindow());
        // Only a tournament mode's match counts.
        TournamentInfo.SetMatchVsModeId(VsModeCfgData.idvd_ids[0]);
        // With the first id from VsModeCfgData.idvd_ids, the same ranks give no upgrade.
        Assert.False(TournamentInfo.IsShowTnmtRankUpgradeWindow());
    }
}
