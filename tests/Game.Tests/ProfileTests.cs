/*
 * Two test classes cover the profile. ProfileTests runs without a server: it loads the shipped
 * tables, jumps straight to the main scene, and feeds protobuf messages built with the helpers
 * into the info classes and windows by hand. ProfileServerTests logs in as seeded account 900001
 * on the in-process server and checks what the seeded data produces. In both, waits are game time
 * advanced by player.Command("wait ..."), and server time is moved with NetData.SetServerTime in
 * milliseconds. Windows come from MainSceneWindowManager.instance, while standalone panels are
 * built on fresh objects by Attach; every test ends by asserting that the engine recorded no
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.golf.proto;
using UnityEngine;
using Xunit;

// The profile parts: trophies, achievements, league, seven-hole event, clubs, outfits, the timed
// box slot and the picture caches, in the main scene as the player runs it.
public class ProfileTests : EngineTest
{
    /// <summary>
    /// With no server, nothing downloads the tables, so the shipped Cfg files are copied and loaded
    /// first. The game then jumps to the main scene without logging in, and two frames pass before
    /// a test uses MainSceneWindowManager.instance.
    /// </summary>
    public ProfileTests()
    {
        LoadShippedTables();
        player.Start();
        LoadingSceneLogic.LoadToMainScene();
        player.Frame();
        player.Frame();
    }

    /// <summary>
    /// Builds a best-history status holding a single world leaderboard entry at level 0, held
    /// worldLv0Cnt times.
    /// </summary>
    static CCBestHistoryRankStatus BestStatus(int worldLv0Cnt)
    {
        return CCBestHistoryRankStatus.CreateBuilder()
            .AddWorldLdbdItems(CCWoldLdbdBestHistoryRankItem.CreateBuilder().SetLevel(0).SetCnt(worldLv0Cnt).Build())
            .Build();
    }

    [Fact]
    public void TrophyCardsShowCountsHistoryListsRanksAndANewLevelToastsOnce()
    {
        // Two history entries for the same cup: rank 4 in the earlier period (1000 to 2000) and
        // rank 8 in the later one (3000 to 4000).
        CCHistoryRankStatus history = CCHistoryRankStatus.CreateBuilder()
            .AddWorldLdbdItems(CCWorldLdbdHistoryRankItem.CreateBuilder().SetRank(4).SetSt(1000).SetEt(2000).SetLevel(0).Build())
            .AddWorldLdbdItems(CCWorldLdbdHistoryRankItem.CreateBuilder().SetRank(8).SetSt(3000).SetEt(4000).SetLevel(0).Build())
            .Build();
        // The profile is opened directly with the built statuses, not with a server reply.
        MainSceneWindowManager.instance.userInfoWindow.Show(BestStatus(6), history);
        player.Frame();
        string ls = player.Command("ls");
        // World cup level 0 is held 6 times; the other cards are grey, with no count.
        Assert.Contains("honorCupPfb(Clone)/numLabel: 6\n", ls);
        // The path picks the first cup card, the world cup held six times; clicking it opens that
        // cup's history.
        player.Command("click MainSceneWindowManager/userInfoWindow/honorCupScrollView/honorCupPfb(Clone)");
        player.Command("wait 0.5");
        ls = player.Command("ls");
        // The history of that cup, newest first.
        Assert.Contains("honorNameLabel: World top 10", ls);
        // Displayed ranks are one above the stored ones: rank 8 shows as No. 9 and rank 4 as No.
        // 5. The later period, rank 8, must come first.
        int newest = ls.IndexOf("rankLabel: No. 9");
        Assert.True(newest > 0 && newest < ls.IndexOf("rankLabel: No. 5"));

        // The first tier (level 0) of a cup raises its toast, once.
        TopTip_HonorCup toast = MainSceneWindowManager.instance.topTip_HonorCup;
        // A count of 1 at level 0 counts as newly earned and raises the toast.
        HonorCupInfoUtil.CheckHonorTopTip(BestStatus(1));
        player.Command("wait 0.2");
        Assert.True(toast.gameObject.activeSelf);
        Assert.Equal("Earned 1 times", toast.contentLabel.text);
        // After eight seconds the toast has hidden itself.
        player.Command("wait 8");
        Assert.False(toast.gameObject.activeSelf);
        // The same status again raises nothing, because this tier's toast has already been shown
        // once.
        HonorCupInfoUtil.CheckHonorTopTip(BestStatus(1));
        player.Command("wait 0.2");
        Assert.False(toast.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Builds one achievement state with the given id, progress and completion flag.
    /// </summary>
    static CCAchState Ach(int id, long progress, bool completed)
    {
        return CCAchState.CreateBuilder().SetId(id).SetProgress(progress).SetCompleted(completed).Build();
    }

    [Fact]
    public void AchievementProgressAndCompletionEachToastOnce()
    {
        TopTip_AchCompleteUI toast = MainSceneWindowManager.instance.topTip_AchCompleteUI;
        // The toast's stay time is cut to two seconds so the waits below are short.
        toast.achStayAnimTime = 2;
        AchInfo.SyncAchStates(new[] { Ach(1, 3, false) });
        player.Command("wait 0.2");
        Assert.True(toast.gameObject.activeSelf);
        // Progress 3 is shown against the achievement's target of 10.
        Assert.Equal("3/10", toast.prgrsLabel.text);
        // The completed state waits in the queue until the first toast has gone.
        AchInfo.SyncAchStates(new[] { Ach(1, 3, false), Ach(1, 10, true) });
        player.Command("wait 2.5");
        Assert.True(toast.gameObject.activeSelf);
        // The toast showing now has no progress bar, so it is the completion toast rather than the
        // progress one.
        Assert.False(toast.prgrsBarContainer.activeSelf);
        player.Command("wait 2.5");
        // After the completion toast leaves, nothing else follows, so each state toasted once.
        Assert.False(toast.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void LeagueWindowListsTiersAndRulesAndTheSeasonEndPanelShowsTheBadges()
    {
        // League level 1 is the player's own tier. Its row is child 1 of the tier list and is
        // shown as Gold with the self background.
        UserInfo.baseData = CCBaseData.CreateBuilder().SetLeagueLv(1).Build();
        LeagueRankInfoWindow window = MainSceneWindowManager.instance.leagueRankInfoWindow;
        window.Show();
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        Assert.Contains("badgeNameLabel: Gold", ls);
        Assert.Contains("extraClubValueLabel: +10%", ls);
        BadgeItemSc own = window.leagueScrollViewContainer.transform.GetChild(1).GetComponent<BadgeItemSc>();
        Assert.Equal("di_rankSelf", own.rightBgImg.spriteName);
        Assert.False(window.ruleScrollView.gameObject.activeSelf);
        // The rule tab switches the scroll views: rules shown, tier list hidden.
        player.Command("click MainSceneWindowManager/leagueRankInfoWindow/ruleTabSc");
        Assert.True(window.ruleScrollView.gameObject.activeSelf);
        Assert.False(window.leagueScrollView.gameObject.activeSelf);
        Assert.Contains("Win matches to climb the league", window.ruleDescLabel.text);

        // The last week's league state moves from level 0 to final level 1, which the result panel
        // shows as a move up.
        LeaderboardInfo.SyncGetLeaderboardResponse(CCGetLeaderboardResponse.CreateBuilder()
            .SetStatus(CCLeaderboardStatus.CreateBuilder().SetLwLeagueState(
                CCLeagueLeaderboardState.CreateBuilder().SetLeagueLv(0).SetLeagueLvFinal(1).Build()).Build()).Build());
        // Attach puts the panel on a new placeholder object named leagueResultWindow rather than
        // on a scene window.
        LeagueResultWindowAllBadgeSc panel = Attach<LeagueResultWindowAllBadgeSc>("leagueResultWindow");
        List<bool> shown = new List<bool>();
        // The callback records each flag passed when the frame animation finishes; exactly one
        // call with true is expected.
        panel.SetFinishFrameAnimAction(shown.Add);
        panel.Show();
        player.Command("wait 0.5");
        Assert.Equal(new[] { true }, shown);
        Assert.Equal("Moved up!", panel.titleLabel.text);
        // The panel lays out three badges, and child 2 shows badge_2.
        Assert.Equal(3, panel.leagueScrollViewContainer.transform.childCount);
        Assert.Equal("badge_2", panel.leagueScrollViewContainer.transform.GetChild(2).GetComponent<BadgeItemSc>().badgeIconSprite.spriteName);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ClubHelpPagesUpgradeAnimationAndTrailRun()
    {
        ClubCfgData club = ClubCfgData.GetDataById(0);
        MainSceneWindowManager.instance.clubDescWindow.Show(club);
        MainSceneWindowManager.instance.equipedDescWindow.Show();
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        Assert.Contains("windowTitleLabel: Starter driver", ls);
        Assert.Contains("clubDescValueLabel: A driver for every golfer", ls);
        Assert.Contains("MainSceneWindowManager/equipedDescWindow", ls);
        // Each back closes the top window, so two backs close both description windows.
        player.Command("back");
        player.Command("wait 0.5");
        player.Command("back");
        player.Command("wait 0.5");
        Assert.DoesNotContain("DescWindow", player.Command("ls"));

        ClubUpgradeEftPanel panel = Attach<ClubUpgradeEftPanel>("clubUpgradeEftPanel");
        UpgradeClubEffectCtl effect = panel.upgradeClubEffectCtl;
        int finished = 0;
        CCClubItem item = CCClubItem.CreateBuilder().SetId(0).SetLv(1).SetCardNum(3).Build();
        // Starts from x 100 at scale 1. The callback counts how many times the animation reports
        // it has finished.
        panel.Show(club, item, new Vector3(100, 0, 0), Vector3.one, () => finished++);
        Assert.Equal("Lv.1", effect.clubItemSc.lvLabel.text);
        player.Command("wait 0.6");
        Assert.True(effect.effectObj.activeSelf);
        // After 0.6 s the effect has moved the club to the centre and doubled its scale.
        Assert.Equal(new Vector3(2, 2, 2), effect.target.transform.localScale);
        Assert.Equal(Vector3.zero, effect.target.transform.localPosition);
        player.Command("wait 1.6");
        // By 2.2 s the finish callback has run exactly once and the club item is hidden, while the
        // effect object is still shown.
        Assert.Equal(1, finished);
        Assert.False(effect.clubItemSc.gameObject.activeSelf);
        Assert.True(effect.gameObject.activeSelf);
        player.Command("wait 2");
        // Two seconds later the effect object has hidden itself too.
        Assert.False(effect.gameObject.activeSelf);

        ClubInfoData clubModel = Attach<ClubInfoData>("clubModel");
        ClubTrailCtl trail = clubModel.gameObject.AddComponent<ClubTrailCtl>();
        // Club 1 plays only its own trail, trail 1, while trail 0's object stays hidden.
        clubModel.SetClubCfgData(ClubCfgData.GetDataById(1));
        clubModel.PlayTail();
        Assert.True(trail.trailAry[1].isPlaying);
        Assert.False(trail.trailAry[0].gameObject.activeSelf);
        clubModel.StopTrail();
        Assert.False(trail.trailAry[1].isPlaying);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Joins the renderer's material names, writing "-" for an empty slot so unfilled slots show up
    /// in the comparison.
    /// </summary>
    static string MatNames(Renderer renderer)
    {
        return string.Join(",", Array.ConvertAll(renderer.sharedMaterials, m => m == null ? "-" : m.name));
    }

    [Fact]
    public void WardrobeCellSelectsAPartAndPartsPutTheirTableMaterialsOnTheAvatar()
    {
        // No outfit is worn before the server sends one.
        MainSceneWindowManager.instance.decorateWindow.Show((int)BasicPartsTypeEnum.HAIR);
        player.Frame();
        DecoratePartItemSc[] cells = MainSceneWindowManager.instance.decorateWindow.GetComponentsInChildren<DecoratePartItemSc>();
        // The shipped table gives two hair cells, and neither is selected while no outfit is worn.
        Assert.Equal(2, cells.Length);
        Assert.False(cells[0].IsSelect() || cells[1].IsSelect());
        Assert.Equal("hair_icon_1", cells[1].iconSprite.spriteName);
        Assert.True(cells[1].womanFlagSprite.gameObject.activeSelf);
        // Clicking the second cell selects it and deselects the first.
        UICamera.Notify(cells[1].gameObject, "OnClick", null);
        Assert.False(cells[0].IsSelect());
        Assert.True(cells[1].IsSelect());

        // A part with one renderer takes its first material list for the head model.
        GameObject hairGo = new GameObject("hair");
        SkinnedMeshRenderer hairRenderer = new GameObject("mesh").AddComponent<SkinnedMeshRenderer>();
        hairRenderer.transform.parent = hairGo.transform;
        // Two empty slots, so the part can fill both from its material list.
        hairRenderer.sharedMaterials = new Material[2];
        DecoratePartSc hair = hairGo.AddComponent<DecoratePartSc>();
        // Adding DecoratePartSc also puts RebindSkeleton on the child renderer.
        Assert.NotNull(hairRenderer.GetComponent<RebindSkeleton>());
        CCSuitPartItemLocal shortHair = new CCSuitPartItemLocal(501, 0);
        CCSuitPartItemLocal cap = new CCSuitPartItemLocal(505, 0);
        hair.SetHairHatInfo(shortHair, null, 0);
        // Without a hat, the short hair fills both slots from its first material list.
        Assert.Equal("hair_0_a,hair_0_b", MatNames(hairRenderer));
        hair.SetHairHatInfo(shortHair, cap, 0);
        // With the cap on, the first slot takes the cap material and the second slot is left
        // empty.
        Assert.Equal("hair_0_cap,-", MatNames(hairRenderer));
        // The unused hair material no longer has an entry in the shared material dictionary.
        Assert.False(NewDecorateInfoUtil.matRefDict.ContainsKey("hair_0_a"));
        // IsHairHatSame compares the given hair and hat with what the part now wears.
        Assert.True(hair.IsHairHatSame(shortHair, cap, 0));
        // Taking the hat off again: the avatar has no hat, and says so.
        hair.SetHairHatInfo(shortHair, null, 0);
        Assert.Equal("hair_0_a,hair_0_b", MatNames(hairRenderer));
        Assert.True(hair.IsHairHatSame(shortHair, null, 0));
        Assert.False(hair.IsHairHatSame(shortHair, cap, 0));

        // Shorts draw pants and socks on two renderers, the socks under socks_point.
        GameObject pantsGo = new GameObject("pants");
        Renderer pantsRenderer = new GameObject("pantsMesh").AddComponent<SkinnedMeshRenderer>();
        pantsRenderer.transform.parent = pantsGo.transform;
        pantsRenderer.sharedMaterials = new Material[1];
        GameObject socksPoint = new GameObject("socks_point");
        socksPoint.transform.parent = pantsGo.transform;
        Renderer socksRenderer = new GameObject("socksMesh").AddComponent<SkinnedMeshRenderer>();
        socksRenderer.transform.parent = socksPoint.transform;
        socksRenderer.sharedMaterials = new Material[1];
        DecoratePartSc pants = pantsGo.AddComponent<DecoratePartSc>();
        // Variant 0 of the part puts pants_0 on the renderer under the part and socks_0 on the one
        // under socks_point.
        pants.SetInfo_ExceptHairHat(new CCSuitPartItemLocal(503, 0), 0);
        Assert.Equal("pants_0", MatNames(pantsRenderer));
        Assert.Equal("socks_0", MatNames(socksRenderer));
        Assert.False(pants.IsPantsAndMustHideSock());
        // Another variant of the same part asks for the socks to be hidden.
        pants.SetInfo_ExceptHairHat(new CCSuitPartItemLocal(503, 4), 0);
        Assert.True(pants.IsPantsAndMustHideSock());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ProfilePicturesAreCachedOnDiskAndInMemoryOldestLeavingFirst()
    {
        // The disk cap is two pictures. The 20 ms sleeps give each saved file a distinct time, so
        // the oldest is well defined.
        AvatarFileUtil.max_save_avatar_num = 2;
        byte[] png = new byte[] { 1, 2, 3 };
        AvatarFileUtil.SaveLocalAvatar("first", png);
        System.Threading.Thread.Sleep(20);
        AvatarFileUtil.SaveLocalAvatar("second", png);
        System.Threading.Thread.Sleep(20);
        AvatarFileUtil.SaveLocalAvatar("third", png);
        // Saving the third picture removed the oldest file, first, and kept the two newer ones.
        Assert.False(File.Exists(AvatarFileUtil.GetFilePath("first")));
        Assert.True(File.Exists(AvatarFileUtil.GetFilePath("second")));
        Assert.True(File.Exists(AvatarFileUtil.GetFilePath("third")));

        // Fifteen pictures stay decoded in memory; the sixteenth pushes out the first loaded.
        AvatarFileUtil.max_save_avatar_num = 100;
        // Sixteen pictures saved and loaded: fb0 is the first loaded, so it is the one pushed out
        // of memory.
        for (int i = 0; i < 16; i++)
        {
            AvatarFileUtil.SaveLocalAvatar("fb" + i, png);
            AvatarFileUtil.LoadLocalAvatar("fb" + i, null);
        }
        File.Delete(AvatarFileUtil.GetFilePath("fb0"));
        File.Delete(AvatarFileUtil.GetFilePath("fb1"));
        List<bool> errors = new List<bool>();
        AvatarFileUtil.LoadLocalAvatar("fb0", info => errors.Add(info.errorOccurred));
        AvatarFileUtil.LoadLocalAvatar("fb1", info => errors.Add(info.errorOccurred));
        // fb0 has to be read from disk again, and its deleted file gives an error. fb1 is still
        // held in memory, so its missing file does not matter.
        Assert.Equal(new[] { true, false }, errors);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Builds a seven-hole status with a target of seven holes.
    /// </summary>
    static CCSevenHoleRewardStatus SevenHoleStatus(int progress, int ownCnt, long refreshTime)
    {
        return CCSevenHoleRewardStatus.CreateBuilder().SetProgress(progress).SetTarget(7).SetOwnCnt(ownCnt).SetRefreshTime(refreshTime).Build();
    }

    [Fact]
    public void SevenHoleStatusShowsOnTheTileDetailAndRewardTable()
    {
        UserInfo.baseData = CCBaseData.CreateBuilder().SetLeagueLv(1).Build();
        // A fixed server time makes the countdowns below predictable.
        NetData.SetServerTime(1000000000);
        SevenHoleInfo.SyncGetSevenHoleRewardStatusResponse(CCGetSevenHoleRewardStatusResponse.CreateBuilder()
            .SetStatus(SevenHoleStatus(3, 1, 0)).Build());
        SevenHoleQuickEntranceSc tile = Attach<SevenHoleQuickEntranceSc>("sevenHoleTile");
        tile.UpdateInfo();
        Assert.Equal("3/7", tile.prgrsLabel.text);
        // The tile shows its tip while a box is held.
        Assert.True(tile.HasSevenHoleTip());

        SevenHoleDetailWindow detail = MainSceneWindowManager.instance.sevenHoleDetailWindow;
        detail.Show();
        player.Command("wait 0.5");
        Assert.Equal("Holes 3/7", detail.finishHoleLabel.text);
        // Three holes done lights hole indices 0 to 2, so index 2 is shown and index 3 is not.
        Assert.True(detail.holesAry[2].activeSelf);
        Assert.False(detail.holesAry[3].activeSelf);
        // The lock is hidden while a box is held.
        Assert.False(detail.lockContainer.activeSelf);
        player.Command("click MainSceneWindowManager/sevenHoleDetailWindow/okBtnGo");
        player.Command("wait 0.5");

        // No box held yet: the window counts down to the next refresh.
        SevenHoleInfo.SyncGetSevenHoleRewardStatusResponse(CCGetSevenHoleRewardStatusResponse.CreateBuilder()
            .SetStatus(SevenHoleStatus(0, 0, NetData.GetEstimateServerTime() + 3600500)).Build());
        detail.Show();
        player.Command("wait 0.5");
        Assert.True(detail.lockContainer.activeSelf);
        Assert.Equal("Unlocks in 01:00:00", detail.lockTimeLabel.text);
        // Moving the server clock one second on and letting the window update for a second brings
        // the label to 00:59:59.
        NetData.SetServerTime(NetData.GetEstimateServerTime() + 1000);
        player.Command("wait 1");
        Assert.Equal("Unlocks in 00:59:59", detail.lockTimeLabel.text);
        // With no box held, the tile has no tip.
        Assert.False(tile.HasSevenHoleTip());

        SevenHoleRewardWindow rewards = MainSceneWindowManager.instance.sevenHoleRewardWindow;
        rewards.Show();
        player.Command("wait 0.5");
        SevenHoleRewardItemSc[] rows = rewards.itemContainer.GetComponentsInChildren<SevenHoleRewardItemSc>();
        // There are three reward rows. Row 2 is Gold, and row 1, not row 2, is marked as the
        // player's own.
        Assert.Equal(3, rows.Length);
        Assert.Equal("Gold", rows[2].badgeNameLabel.text);
        Assert.Equal("24", rows[2].totalNumLabel.text);
        Assert.True(rows[1].selfContainer.activeSelf);
        Assert.False(rows[2].selfContainer.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }
}

// The profile's requests answered by the server stand-in, started in-process on a free loopback port.
public class ProfileServerTests : EngineTest
{
    ServerAccount account;

    /// <summary>
    /// Every test here starts logged in as the seeded account on the main scene, with the default
    /// 60 seconds of game time to get there.
    /// </summary>
    public ProfileServerTests()
    {
        StartServer(0);
        SaveSeedAccount();
        account = server.data.accounts["900001"];
        player.Start();
        Assert.True(RunUntil(() => Application.loadedLevelName == SceneNameUtil.main_scene));
    }

    [Fact]
    public void TimedBoxSlotsShowEmptyLockedUnlockingWithTimeLeftOrReady()
    {
        // The seeded account's time boxes: empty, locked, unlocking for 90 minutes and for one more.
        Assert.True(RunUntil(MainSceneWindowManager.instance.gameMainWindow.IsFinishAppearing));
        MainWindowTimeBoxItemSc[] slots = MainSceneWindowManager.instance.gameMainWindow.timeBoxContainerGo.GetComponentsInChildren<MainWindowTimeBoxItemSc>();
        // The seeded account has four box slots, and each one shows a different state.
        Assert.Equal(4, slots.Length);
        Assert.True(slots[0].emptyContentGo.activeSelf);
        Assert.Equal(BoxAnimationCtl.EMPTY, slots[0].boxAnimCtl.state);

        Assert.True(slots[1].lockedContentGo.activeSelf);
        Assert.False(slots[1].emptyContentGo.activeSelf);
        // A locked box shows its full unlock time, three hours.
        Assert.Equal("03:00:00", slots[1].lockTimeLabel.text);
        Assert.Equal("box_15", slots[1].bagIconSprite.spriteName);

        // About half of the three hours left: half of the 30 gems to open now.
        Assert.True(slots[2].unlockingContentGo.activeSelf);
        // Counted from the server's start, which the login follows by some seconds.
        Assert.StartsWith("01:29:", slots[2].timeLabel.text);
        Assert.Equal("15", slots[2].priceLabel.text);
        Assert.Equal(BoxAnimationCtl.UNLOCKING, slots[2].boxAnimCtl.state);

        Assert.True(slots[3].unlockingContentGo.activeSelf);
        // 61000 ms moves the server clock 61 seconds, past the minute left on slot 3, and the 1.1
        // s wait lets the slot update.
        NetData.SetServerTime(NetData.GetEstimateServerTime() + 61000);
        player.Command("wait 1.1");
        Assert.True(slots[3].openContentGo.activeSelf);
        Assert.False(slots[3].unlockingContentGo.activeSelf);
        Assert.Equal(BoxAnimationCtl.FINISH, slots[3].boxAnimCtl.state);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void SevenHoleStatusArrivesAndClaimingOpensTheBoxOnce()
    {
        // The main window asks for the status when the scene opens.
        Assert.True(RunUntil(SevenHoleInfo.HasSevenHoleRewardStatus));
        // These values come from the seeded account: three of seven holes done and one box held.
        Assert.Equal(3, SevenHoleInfo.GetSevenHoleRewardStatus().Progress);
        Assert.Equal(7, SevenHoleInfo.GetSevenHoleRewardStatus().Target);
        Assert.Equal(1, SevenHoleInfo.GetSevenHoleRewardStatus().OwnCnt);

        // The claim is the activities window's seven-hole entry.
        OpenBoxWindow openBox = MainSceneWindowManager.instance.openBoxWindow;
        WaitingServerRespWindow waiting = MainSceneWindowManager.instance.waitingServerRespWindow;
        // The call command invokes HideToMoreActivityWindow on the main window's component, which
        // opens the activities window.
        player.Command("call MainSceneWindowManager/gameMainWindow HideToMoreActivityWindow");
        Assert.True(RunUntil(MainSceneWindowManager.instance.moreActivityWindow.IsFinishAppearing));
        player.Command("click MainSceneWindowManager/moreActivityWindow/sevenHoleRewardTf");
        // The request is sent during the click, so the waiting window already waits for the
        // seven-hole reward reply.
        Assert.True(waiting.IsWaitingMsg((int)MessageCode.cs_get_seven_hole_reward_req));
        // The gold league's box: its coins and balls are given.
        Assert.True(RunUntil(() => openBox.rewardLabel.text != ""));
        Assert.Equal("Coins X400\nSpin ball X3", openBox.rewardLabel.text);
        // 5400 is the 5000 starting coins plus the box's 400.
        Assert.Equal(5400, UserInfo.baseData.Coin);
        Assert.Equal(3, account.balls[2]);
        // The held box count drops to zero on both the client and the server.
        Assert.Equal(0, SevenHoleInfo.GetSevenHoleRewardStatus().OwnCnt);
        Assert.False(waiting.IsInNormalDisplay());
        Assert.Equal(0, account.sevenHoleOwnCnt);

        // Nothing left to claim: the answer comes back refused and no box opens.
        openBox.SetDisappeared();
        player.Command("click MainSceneWindowManager/moreActivityWindow/sevenHoleRewardTf");
        // The waiting window closing means the refusal has arrived.
        Assert.True(RunUntil(() => !waiting.IsInNormalDisplay()));
        Assert.False(openBox.gameObject.activeSelf);
        Assert.Equal(0, account.sevenHoleOwnCnt);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void WardrobeShowsTheSeededOutfitWorn()
    {
        // The seeded account wears an outfit, so not every part is the default.
        Assert.False(DecorateInfo.IsAllDefaultSuit());
        MainSceneWindowManager.instance.decorateWindow.Show((int)BasicPartsTypeEnum.HAIR);
        player.Frame();
        DecoratePartItemSc[] cells = MainSceneWindowManager.instance.decorateWindow.GetComponentsInChildren<DecoratePartItemSc>();
        // Long hair (id 3), the second cell.
        Assert.False(cells[0].IsSelect());
        Assert.True(cells[1].IsSelect());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void HistoryRankStatusOpensTheProfileAndLeaderboardStatusIsKept()
    {
        Assert.True(RunUntil(MainSceneWindowManager.instance.gameMainWindow.IsFinishAppearing));
        player.Command("click MainSceneWindowManager/gameMainWindow/userInfoBtnGo");
        UserInfoWindow profile = MainSceneWindowManager.instance.userInfoWindow;
        Assert.True(RunUntil(() => profile.IsInNormalDisplay()));
        // The seeded trophy history: the top world cup twice.
        Assert.Contains("numLabel: 2", player.Command("ls"));
        player.Command("wait 0.2");
        // Opening the profile with that history also raises the cup toast.
        Assert.True(MainSceneWindowManager.instance.topTip_HonorCup.gameObject.activeSelf);

        // The leaderboard status is requested explicitly. The wait checks that the reply's final
        // league level, 2, is kept by LeaderboardInfo.
        NetMgr.Instance().SendMsgHandle.GetLeaderboardRequest();
        Assert.True(RunUntil(() => LeaderboardInfo.GetLeaderboardStatus().LwLeagueState.LeagueLvFinal == 2));
        Assert.Empty(EngineLoop.Exceptions);
    }
}
