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
    readonly GamePlayer player = new GamePlayer();

    public ProfileTests()
    {
        string cfgDir = Path.Combine(EngineLoop.DataPath, "Cfg");
        Directory.CreateDirectory(cfgDir);
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Cfg")))
        {
            File.Copy(file, Path.Combine(cfgDir, Path.GetFileName(file)));
        }
        CfgDataLoader.LoadAll();
        player.Start();
        LoadingSceneLogic.LoadToMainScene();
        player.Frame();
        player.Frame();
    }

    static CCBestHistoryRankStatus BestStatus(int worldLv0Cnt)
    {
        return CCBestHistoryRankStatus.CreateBuilder()
            .AddWorldLdbdItems(CCWoldLdbdBestHistoryRankItem.CreateBuilder().SetLevel(0).SetCnt(worldLv0Cnt).Build())
            .Build();
    }

    [Fact]
    public void TrophyCardsShowCountsHistoryListsRanksAndANewLevelToastsOnce()
    {
        CCHistoryRankStatus history = CCHistoryRankStatus.CreateBuilder()
            .AddWorldLdbdItems(CCWorldLdbdHistoryRankItem.CreateBuilder().SetRank(4).SetSt(1000).SetEt(2000).SetLevel(0).Build())
            .AddWorldLdbdItems(CCWorldLdbdHistoryRankItem.CreateBuilder().SetRank(8).SetSt(3000).SetEt(4000).SetLevel(0).Build())
            .Build();
        MainSceneWindowManager.instance.userInfoWindow.Show(BestStatus(6), history);
        player.Frame();
        string ls = player.Command("ls");
        // World cup level 0 is held 6 times; the other cards are grey, with no count.
        Assert.Contains("honorCupPfb(Clone)/numLabel: 6\n", ls);
        player.Command("click MainSceneWindowManager/userInfoWindow/honorCupScrollView/honorCupPfb(Clone)");
        player.Command("wait 0.5");
        ls = player.Command("ls");
        // The history of that cup, newest first.
        Assert.Contains("honorNameLabel: honor_name_0", ls);
        int newest = ls.IndexOf("rankLabel: No. 9");
        Assert.True(newest > 0 && newest < ls.IndexOf("rankLabel: No. 5"));

        // The first tier (level 0) of a cup raises its toast, once.
        TopTip_HonorCup toast = MainSceneWindowManager.instance.topTip_HonorCup;
        HonorCupInfoUtil.CheckHonorTopTip(BestStatus(1));
        player.Command("wait 0.2");
        Assert.True(toast.gameObject.activeSelf);
        Assert.Equal("Earned 1 times", toast.contentLabel.text);
        player.Command("wait 8");
        Assert.False(toast.gameObject.activeSelf);
        HonorCupInfoUtil.CheckHonorTopTip(BestStatus(1));
        player.Command("wait 0.2");
        Assert.False(toast.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    static CCAchState Ach(int id, long progress, bool completed)
    {
        return CCAchState.CreateBuilder().SetId(id).SetProgress(progress).SetCompleted(completed).Build();
    }

    [Fact]
    public void AchievementProgressAndCompletionEachToastOnce()
    {
        TopTip_AchCompleteUI toast = MainSceneWindowManager.instance.topTip_AchCompleteUI;
        toast.achStayAnimTime = 2;
        AchInfo.SyncAchStates(new[] { Ach(1, 3, false) });
        player.Command("wait 0.2");
        Assert.True(toast.gameObject.activeSelf);
        Assert.Equal("3/10", toast.prgrsLabel.text);
        // The completed state waits in the queue until the first toast has gone.
        AchInfo.SyncAchStates(new[] { Ach(1, 3, false), Ach(1, 10, true) });
        player.Command("wait 2.5");
        Assert.True(toast.gameObject.activeSelf);
        Assert.False(toast.prgrsBarContainer.activeSelf);
        player.Command("wait 2.5");
        Assert.False(toast.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void LeagueWindowListsTiersAndRulesAndTheSeasonEndPanelShowsTheBadges()
    {
        UserInfo.baseData = CCBaseData.CreateBuilder().SetLeagueLv(1).Build();
        LeagueRankInfoWindow window = MainSceneWindowManager.instance.leagueRankInfoWindow;
        window.Show();
        player.Command("wait 0.5");
        string ls = player.Command("ls");
        Assert.Contains("badgeNameLabel: badge_name_2", ls);
        Assert.Contains("extraClubValueLabel: +10%", ls);
        BadgeItemSc own = window.leagueScrollViewContainer.transform.GetChild(1).GetComponent<BadgeItemSc>();
        Assert.Equal("di_rankSelf", own.rightBgImg.spriteName);
        Assert.False(window.ruleScrollView.gameObject.activeSelf);
        player.Command("click MainSceneWindowManager/leagueRankInfoWindow/ruleTabSc");
        Assert.True(window.ruleScrollView.gameObject.activeSelf);
        Assert.False(window.leagueScrollView.gameObject.activeSelf);
        Assert.Contains("league_rank_info_window_rules_desc", window.ruleDescLabel.text);

        LeaderboardInfo.SyncGetLeaderboardResponse(CCGetLeaderboardResponse.CreateBuilder()
            .SetStatus(CCLeaderboardStatus.CreateBuilder().SetLwLeagueState(
                CCLeagueLeaderboardState.CreateBuilder().SetLeagueLv(0).SetLeagueLvFinal(1).Build()).Build()).Build());
        LeagueResultWindowAllBadgeSc panel = Attach<LeagueResultWindowAllBadgeSc>("leagueResultWindow");
        List<bool> shown = new List<bool>();
        panel.SetFinishFrameAnimAction(shown.Add);
        panel.Show();
        player.Command("wait 0.5");
        Assert.Equal(new[] { true }, shown);
        Assert.Equal("league_result_window_upgrade_badge", panel.titleLabel.text);
        Assert.Equal(3, panel.leagueScrollViewContainer.transform.childCount);
        Assert.Equal("badge_2", panel.leagueScrollViewContainer.transform.GetChild(2).GetComponent<BadgeItemSc>().badgeIconSprite.spriteName);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
