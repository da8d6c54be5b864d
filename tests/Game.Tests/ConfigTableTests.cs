/*
 * Tests load the table files shipped with the game through LoadShippedTables and check lookups on
 * them against values in those files, failing if loading logged any warning. The lookups are
 * static methods on the table classes, so each test loads the tables before asking. The last test
 * feeds server configs through ConfigInfo.SyncConfig and checks that league and tournament values
 * are rescaled from the file values on each sync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.golf.proto;
using UnityEngine;
using Xunit;

public class ConfigTableTests : EngineTest
{
    /// <summary>
    /// Any log text containing "Warning" fails the test, so tables that load with warnings fail
    /// every test that uses them.
    /// </summary>
    void LoadTables()
    {
        LoadShippedTables();
        Assert.DoesNotContain("Warning", Log);
    }

    [Fact]
    public void ShopBoxAndPromotionTablesLoadAndAnswerLookups()
    {
        LoadTables();

        BaseBoxData common = CommonBoxCfgData.GetDataById(100);
        Assert.Equal(6, common.GetShowCardMinNum(0));
        Assert.Equal(10, common.GetTotalCardNum());
        Assert.Equal(200, common.GetShowCoinNum());
        Assert.Equal(1, common.GetShowBallData().id);
        Assert.Equal(1, CommonBoxCfgData.GetMaxIconId());
        Assert.Equal(4, LeagueBoxCfgData.GetMaxIconId());
        Assert.Equal(101, PmtBoxCfgData.GetDataByOffset(1).m_Id);
        Assert.Equal(2, SevenHoleBoxCfgData.GetDataByOffset(2).m_TierId);
        // Chained lookup: the goods item id of daily-special random item 0 is used as an offset
        // into the tier box table.
        Assert.Equal(1, TierBoxCfgData.GetDataByOffset(StoreDailySpecialRandomItemCfgData.GetDataById(0).goodsItem.id).m_Quality);
        Assert.Equal(30, VsBoxCfgData.GetDataById(0).immediatelyOpenCost.num);
        // The 30 passed equals the immediatelyOpenCost checked on the line above.
        Assert.Equal(15, BoxInfoUtil.GetBoxOpenDiamond(5400000, VsBoxCfgData.GetDataById(0).m_OpenTime, 30));
        Assert.Equal(102, BoxInfoUtil.GetBaseBoxData_NoOffset(109, 102).m_Id);
        BetterList<StoreBoxCfgData> boxes = new BetterList<StoreBoxCfgData>();
        // GetThreeBox fills the list passed in rather than returning one.
        StoreBoxCfgData.GetThreeBox(boxes, 0);
        Assert.Equal(3, boxes.size);

        Assert.Equal(2, StoreBallCfgData.GetBallIdList()[1]);
        Assert.Equal(2, StoreBallCfgData.GetBallList(1).size);
        Assert.Equal(600, StoreBallCfgData.GetBallList(2)[0].price);
        Assert.Equal(3, StoreClubCfgData.GetBuyTopLimit(0));
        Assert.Equal(1000, StoreClubCfgData.GetStoreClubCfgData(1, 1).price1);
        Assert.Equal(5500, StoreCoinCfgData.GetDataByIndex(1).coinAmount);
        Assert.Equal(50, StoreCoinCfgData.GetDataByIndex(1).price);
        Assert.Equal("4.99", StoreGemCfgData.GetDataByIndex(1).m_Price);
        Assert.Equal(1, StoreDailySpecialCfgData.GetDataById(3).m_UnlockTier);
        Assert.Equal(300, StoreDailySpecialRandomItemCfgData.GetDataById(1).priceItemData.num);
        Assert.Equal(1, ItemsDetailCfgData.GetDataByBehavior(11).m_Id);
        Assert.Equal(50, FreeBonusCfgData.GetDataById(FreeBonusCfgData.free_coin_id).rewardsDataList[0].num);

        // Only used SKUs are listed, and a purchase maps back to its SKU.
        Assert.Equal("gem_pack_1#gem_pack_2", DollarCfgData.getSkuArray());
        // Purchase item (11, 1) maps to its SKU, and a SKU maps back to its purchase item.
        Assert.Equal("gem_pack_2", DollarCfgData.getSkuByPurchaseItem(11, 1));
        Assert.Equal(0, DollarCfgData.getPurchaseItemBySku("gem_pack_1").id);

        PrmtBaseData trigger = TriggerGiftPkgCfgData.GetDataById(1);
        Assert.Equal("prmt_icon_1", trigger.rsDepsList[1]);
        Assert.Equal(120, trigger.costItemData.num);
        Assert.Equal(2, trigger.rewardsItemList.size);
        Assert.Equal(2, ComPmtGiftPkgCfgData.GetDataById(0).m_UIType);
        PkgCfgData pkg = PkgCfgData.GetDataById(PkgCfgData.prmt_common_id);
        // IsContainPrmt matches a promotion by the type and id set on the CCPromotionItem built
        // here.
        Assert.True(pkg.IsContainPrmt(CCPromotionItem.CreateBuilder().SetType(13).SetId(0).Build()));
        Assert.False(PkgCfgData.GetDataById(PkgCfgData.prmt_newbee_id).IsContainPrmt(CCPromotionItem.CreateBuilder().SetType(12).SetId(1).Build()));
    }

    [Fact]
    public void MatchLeagueAndTournamentTablesLoadAndAnswerLookups()
    {
        LoadTables();

        VsModeCfgData idvd = VsModeCfgData.GetDataById(VsModeCfgData.idvd_ids[1]);
        // The level ids read here lead into LevelCfgData a few lines below.
        Assert.Equal(3, idvd.m_LevelIds[1]);
        Assert.Equal(1, idvd.m_ExLevelIds[0]);
        Assert.Equal(800, idvd.topLimitData.num);
        Assert.Equal(150, idvd.GetEntryFeeCoin());
        Assert.Equal(11, VsModeCfgData.GetData(1, 1).m_Id);
        // A row exists for (1, 2) but has m_IsValid 0.
        Assert.Equal(0, VsModeCfgData.GetData(1, 2).m_IsValid);
        Assert.Equal(2, LevelCfgData.GetDataById(idvd.m_LevelIds[0]).m_SceneId);
        // The hole position is read from the table into a Vector3.
        Assert.Equal(new Vector3(150f, 0f, -30f), LevelCfgData.GetDataById(1).m_HolePosVec);
        Assert.Equal(3, LevelCfgData.GetDatasCount());
        Assert.Equal(3, MainSceneAttrCfgData.GetDataByMainSceneName("main_scene_0").m_SubScenesCnt);

        Assert.Equal(1800000, TnmtTypeCfgData.GetData(2).m_ReserveTime);
        // Both lookups give the same row for 3.
        Assert.Equal(TnmtTypeCfgData.GetData(3), TnmtTypeCfgData.GetDataById(3));
        TnmtGradeCfgData grade = TnmtGradeCfgData.GetDataById(1);
        Assert.Equal(500, grade.GetSignUpCoin());
        Assert.Equal("badge_name_1", BadgeInfoUtil.GetBadgeName(grade.GetSignUpBadgeCondition()));
        // The reward string is compared as stored, not parsed.
        Assert.Equal("104_1_6__2_2_5__0_0_3000", TnmtRewardCfgData.GetData(grade.m_Id, 0).m_Rewards);

        LeagueCfgData silver = LeagueCfgData.GetDataById(1);
        Assert.Equal(5, silver.GetExtraClubBuff());
        Assert.Equal(100, silver.GetExtraCoinBuff());
        Assert.Equal(3, LeagueCfgData.GetCount());
        Assert.Equal(20, LeagueRewardCfgData.GetData(1, 1).rewardItemData.num);
        Assert.False(LeagueRewardCfgData.HasReward(0, 3));

        Assert.Equal(2, HonorCupCfgData.GetWorldData(2).GetLevelByTime(20));
        Assert.Equal(-1, HonorCupCfgData.GetTnmtData(1, 3).GetLevelByTime(0));
    }

    [Fact]
    public void PlayerClubAndOutfitTablesLoadAndAnswerLookups()
    {
        LoadTables();

        ClubCfgData driver = ClubCfgData.GetDataById(0);
        Assert.Equal(200, driver.upgradeCoinList[1]);
        Assert.Equal(4, driver.upgradeClubCardList[1].num);
        // This is the instance lookup by property index and level; the static overload on the next
        // line reads from an attribute list passed in.
        Assert.Equal(1.2f, driver.GetProperty(ClubCfgData.index_guide, 2));
        Assert.Equal(11f, ClubCfgData.GetProperty(driver.attriIntList, ClubCfgData.index_curvature, 1));
        Assert.Equal(75f, driver.GetSameTypeClubPropertyMax(ClubCfgData.index_power));
        Assert.Equal(2, ClubCfgData.GetMaxIconId());
        Assert.True(BallCfgData.GetDataById(0).isInfi);
        Assert.Equal("ball_name_2", BallInfoUtil.GetBallName(BallCfgData.GetDataById(2)));
        Assert.Equal(10, BallSkillCfgData.GetDataById(1).m_Value);
        Assert.Equal(2, AchCfgData.GetTotalValidNum());
        Assert.Equal(10, AchCfgData.GetDataById(1).rewardItemData.num);

        NewSuitPartsCfgData hair = NewSuitPartsCfgData.GetData(501, 3);
        Assert.Equal(1, hair.GetValidModelId());
        Assert.Equal(1, NewSuitPartsCfgData.hairMaxIconId);
        Assert.Equal(4, NewSuitPartsCfgData.GetDefaultPartCfgData(1, 503).m_Id);
        List<string> mats = new List<string>();
        NewSuitPartsCfgData.GetData(503, 0).SetSecondRenderMaterialValue(0, mats);
        Assert.Equal(new[] { "socks_0" }, mats.ToArray());
        Assert.Equal(0, HairHatResCfgData.GetDefault_NoHat(0).hairId);
        // The mats list is reused, so the next assert holds only if the call clears the list
        // before adding its material.
        HairHatResCfgData.GetData(0, -1).SetSecondRenderMaterialValue(1, mats);
        Assert.Equal(new[] { "hair_0_d" }, mats.ToArray());
        Assert.True(HairHatResCfgData.IsHatSuit(0, 0));
        Assert.False(HairHatResCfgData.IsHairSuit(3, 0));
        Assert.True(PantsCfgData.IsPantsShowSocks(0));
        Assert.False(PantsCfgData.IsPantsShowSocks(4));

        PlayerAttrCfgData woman = PlayerAttrCfgData.GetDataByPlayerId(1);
        Assert.Equal(1.7f, woman.collideHeight);
        Assert.Equal(new[] { 19, 25 }, woman.swingAudioFrameList);
        Assert.Equal("decorate_", ResourceKeyWordCfgData.GetData(1).m_Keyword);
    }

    [Fact]
    public void BannedWordFilterCatchesWordsFromDirtyWordCfg()
    {
        LoadTables();

        Assert.Equal(3, DirtyWordCfgData.GetDirtyWordNum());
        // The dirty word is upper-cased and embedded in other text, so the filter has to match
        // regardless of case and inside a longer name.
        Assert.True(BannedWordsUtil.HasBannedWord("Big" + DirtyWordCfgData.GetDataByIndex(1).m_DirtyWord.ToUpper() + "99"));
        Assert.False(BannedWordsUtil.HasBannedWord("HappyGolfer"));
    }

    [Fact]
    public void IDDCfgFindsCountryByNameAndFallsBackToFirstRow()
    {
        LoadTables();

        IDDCfgData japan = IDDCfgData.FindCountry("Japan");
        Assert.Equal("+81", japan.GetRealIDD());
        // A row can list several countries, and Canada is found inside "United States,Canada".
        Assert.Equal("United States,Canada", IDDCfgData.FindCountry("Canada").desInDisplay);
        IDDCfgData none = IDDCfgData.FindCountry("Atlantis");
        // An unknown country falls back to the very same first-row object, whose real IDD is
        // empty.
        Assert.Same(IDDCfgData.GetDataByIndex(0), none);
        Assert.Equal(string.Empty, none.GetRealIDD());
    }

    [Fact]
    public void LeagueAndTournamentTablesFollowServerConfigScales()
    {
        LoadTables();

        ConfigInfo.SyncConfig(Config(1.25f, 0.5f, 1.5f));
        Assert.Equal(12, LeagueCfgData.GetDataById(0).m_PromRank);
        Assert.Equal(5, LeagueCfgData.GetDataById(1).m_DemRank);
        Assert.Equal(0, LeagueCfgData.GetDataById(2).m_PromRank);
        Assert.Equal(300000, TnmtTypeCfgData.GetData(0).m_ReserveTime);
        Assert.Equal(75, TnmtTypeCfgData.GetData(0).m_PromoteRank);

        // A later config scales the file values again, not the already scaled ones.
        ConfigInfo.SyncConfig(Config(2f, 1f, 1f));
        // 12 from scale 1.25 and 20 from scale 2 both fit a file value of 10, with the fraction of
        // 12.5 dropped; scaling the already scaled 12 by 2 would give 24.
        Assert.Equal(20, LeagueCfgData.GetDataById(0).m_PromRank);
        // Time scale 1 gives 600000, twice the 300000 seen under scale 0.5.
        Assert.Equal(600000, TnmtTypeCfgData.GetData(0).m_ReserveTime);
        Assert.Equal(50, TnmtTypeCfgData.GetData(0).m_PromoteRank);
    }

    /// <summary>
    /// Only the three scales are set on the builders; every other config field keeps its builder
    /// default.
    /// </summary>
    static CCConfig Config(float leagueRankScale, float tnmtTimeScale, float tnmtRankScale)
    {
        CCTnmtConfig tnmt = CCTnmtConfig.CreateBuilder().SetReserveTimeScale(tnmtTimeScale).SetPromoteRankScale(tnmtRankScale).Build();
        return CCConfig.CreateBuilder().SetLdbdPromoteRankScale(leagueRankScale).SetTnmtConfig(tnmt).Build();
    }
}
