/*
 * Tests that drive the game client against an in-process server, with the constructor logging the
 * seeded account in again before each test, since xUnit builds a new instance for every test. Each
 * test acts through player commands (click, type, wait, ls) or direct window calls, waits on
 * conditions with RunUntil, then checks the client's state (UserInfo, ShopInfo) and the server's
 * ServerAccount. Several tests then send the raw request the UI has just blocked, to show that the
 * server keeps the same limit. Most tests end by asserting that EngineLoop.Exceptions is empty, so
 * an exception raised during any frame fails the test even when the visible state looks right.
 */
using System;
using System.Collections.Generic;
using com.golf.proto;
using UnityEngine;
using Xunit;

// The shop, purchases, free rewards, promotions and boxes, logged in to the server stand-in
// (started in-process on a free loopback port) as its seeded account (5000 coins, 100 gems).
public class ShopTests : EngineTest
{
    /// <summary>
    /// The server's record of the seeded account. Tests read its coin, gem, balls, clubCards and
    /// name to see what the server committed, as opposed to what the client shows, and one test
    /// adds to its parts.
    /// </summary>
    readonly ServerAccount account;

    /// <summary>
    /// The order matters: the server must be running and the account saved before player.Start logs
    /// in. Port 0 lets the system choose the free port.
    /// </summary>
    public ShopTests()
    {
        StartServer(0);
        account = server.data.accounts["900001"];
        SaveSeedAccount();
        player.Start();
        // The download runs in real time, which frames outrun.
        // The main window asks for the match-mode status, which the shop reads.
        Assert.True(RunUntil(VsModeInfo.HasReceiveVsModeStatus, 300));
    }

    /// <summary>
    /// Shortcut to the singleton that holds every window the tests open or inspect.
    /// </summary>
    static MainSceneWindowManager Windows { get { return MainSceneWindowManager.instance; } }

    /// <summary>
    /// The path is relative to the MainSceneWindowManager object, so "shopWindow/buyBtnGo" names a
    /// child by its place in the hierarchy under that root.
    /// </summary>
    void Click(string path)
    {
        player.Command("click MainSceneWindowManager/" + path);
    }

    /// <summary>
    /// The wait covers three things: the window has finished its appear animation, the club offer
    /// has arrived, and the refresh spinner has gone. Only then do later clicks and listings see a
    /// loaded shop; the wait gives up after 10.
    /// </summary>
    void OpenShopAtCoins()
    {
        Windows.shopWindow.ShowToCoin();
        Assert.True(RunUntil(() => Windows.shopWindow.IsFinishAppearing() && ShopInfo.HasReceiveNewClub()
            && !Windows.shopWindow.refreshWaitingGo.activeSelf, 10));
    }

    [Fact]
    public void ShopShowsDailySpecialsCountdownPacksAndPromotionAndOpensAtASection()
    {
        // The section checks below compare y positions, which only holds while the shop scrolls
        // vertically, so this is set before the shop opens.
        Windows.shopWindow.scrollView.movement = UIScrollView.Movement.Vertical;
        OpenShopAtCoins();
        ShopWindow shop = Windows.shopWindow;
        // ls dumps the scene as "path: text" lines, and the asserts below match substrings of that
        // dump.
        string ls = player.Command("ls");
        // A day from the offer's creation, on the clock estimated at login, which lags the server's
        // by the login's transit time: just under a day, or a whole day when the window is that quick.
        Assert.Matches("newClubRefreshTimeLabel: New offers in (23:59:[0-5][0-9]|1d 00:00:00)\n", ls);
        Assert.Contains("clubItemPrefab(Clone)/clubNameLabel: Rare driver", ls);
        // Slot 3 wants the second match mode, which is still closed.
        Assert.Contains("clubItemPrefab(Clone)/lockedLabel:", ls);
        Assert.Contains("dailyRandomItemPfb(Clone)/itemNumLabel: 3~5", ls);
        Assert.Contains("boxItemPrefab(Clone)/priceLabel: 300", ls);
        Assert.Contains("ballItemPrefab(Clone)/nameLabel: Pro ball", ls);
        Assert.Contains("diamondItemPrefab(Clone)/priceLabel: $99.99", ls);
        Assert.Contains("goldItemPrefab(Clone)/coinNumLabel: X150,000", ls);
        Assert.Contains("goldPrmtWindowItemSc/nowPriceLabel: 120", ls);
        // After opening at coins, the coin section is scrolled to the panel's centre; the y values
        // are compared to one decimal place.
        Vector3 center = shop.scrollView.panel.transform.position;
        Assert.Equal(center.y, shop.goldItemParentGo.transform.position.y, 1);

        shop.ShowToDiamond();
        // Gives the scroll to the gem section time to settle before its position is checked.
        player.Command("wait 2");
        Assert.Equal(center.y, shop.diamondItemParentGo.transform.position.y, 1);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void CoinPackTakesGemsAddsCoinsShowsRewardAndTooFewGemsLeadToGems()
    {
        Windows.shopWindow.scrollView.movement = UIScrollView.Movement.Vertical;
        OpenShopAtCoins();
        Click("shopWindow/goldItemParentGo/goldItemPrefab(Clone)");
        player.Command("wait 1");
        Click("shopCoinInfoWindow/buyBtnGo");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        // 100 gems minus 10 leaves 90, and 5000 coins plus 1000 makes 6000. The server's own gem
        // count is checked too.
        Assert.Equal("Coins X1,000", Windows.rewardWindow.rewardLabel.text);
        Assert.Equal(90, UserInfo.baseData.Gem);
        Assert.Equal(6000, UserInfo.baseData.Coin);
        Assert.Equal(90, account.gem);
        // First in the item history: 10 gems for 1,000 coins.
        NetMgr.Instance().SendMsgHandle.GetItemChangeDetailRequest();
        // The history is requested explicitly, and the wait ends once it holds four entries; entry
        // 0 is the purchase just made.
        Assert.True(RunUntil(() => ItemsRecordInfo.GetItemDetailList().Count == 4, 10));
        CCItemDetail bought = ItemsRecordInfo.GetItemDetailList()[0];
        Assert.Equal("Buy coins", ItemsRecordInfoUtil.GetBehaviorName(ItemsDetailCfgData.GetDataByBehavior(bought.Behavior).m_DesId));
        // Pairs the first cost item's amount with the first received item's amount.
        Assert.Equal(new long[] { 10, 1000 }, new[] { bought.GetCostItems(0).Num, bought.GetGetItems(0).Num });
        Click("rewardWindow/okBtnGo");
        player.Command("wait 1");

        // 1000 gems for the biggest pack: the confirm leads to the gem packs.
        Windows.shopCoinInfoWindow.Show(StoreCoinCfgData.GetDataByIndex(5));
        player.Command("wait 1");
        Click("shopCoinInfoWindow/buyBtnGo");
        player.Command("wait 1");
        Assert.Equal("Not enough gems", Windows.confirmWindowEx.titleLabel.text);
        Click("confirmWindowEx/okBtnGo");
        player.Command("wait 2");
        // payReason records why the shop moved to the gem packs; the next asserts show it has
        // scrolled there.
        Assert.Equal((int)PayReason.PayReasonBuyCoinDiamondNotEnough, ShopInfo.payReason);
        Vector3 center = Windows.shopWindow.scrollView.panel.transform.position;
        Assert.Equal(center.y, Windows.shopWindow.diamondItemParentGo.transform.position.y, 1);
        // The refused attempt spent nothing on the server.
        Assert.Equal(90, account.gem);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void DailyRandomItemSpendsItsPriceOnceAndLockedSlotDoesNotOpen()
    {
        OpenShopAtCoins();
        Click("shopWindow/dailyItemParentGo/dailyRandomItemPfb(Clone)");
        player.Command("wait 1");
        Click("shopDailyItemWindow/buyBtnGo");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        Assert.Matches("^Distance ball X[345]$", Windows.rewardWindow.rewardLabel.text);
        // 5000 minus 4700 means 300 coins were spent; the ball count in the label may be any value
        // in the 3~5 range listed earlier.
        Assert.Equal(4700, UserInfo.baseData.Coin);
        Click("rewardWindow/okBtnGo");
        player.Command("wait 1");

        // Sold out: the day's one is bought, the buy button is off and the server refuses more.
        Assert.True(RunUntil(() => ShopInfo.GetDailyItem(2).BuyCnt == 1, 5));
        Click("shopWindow/dailyItemParentGo/dailyRandomItemPfb(Clone)");
        player.Command("wait 1");
        // The buy button stays visible but stops taking clicks because its collider is off.
        Assert.False(Windows.shopDailyItemWindow.buyBtnGo.collider.enabled);
        // Bypasses the UI; coins still at 4700 show that the server refused the second buy of slot
        // 2.
        NetMgr.Instance().SendMsgHandle.BuyItemRequest(ShopInfo.buy_type_daily_special, 2, null);
        player.Command("wait 1");
        Assert.Equal(4700, account.coin);
        Windows.shopDailyItemWindow.Back();
        player.Command("wait 1");

        // Slot 3's club card wants the second match mode.
        ShopWindowClubItemSc locked = null;
        // The loop keeps the last card whose location id is 3.
        foreach (ShopWindowClubItemSc item in Windows.shopWindow.GetComponentsInChildren<ShopWindowClubItemSc>())
        {
            if (item.GetLocId() == 3) locked = item;
        }
        Windows.shopWindow.OnClickClubItem(locked.gameObject);
        player.Command("wait 1");
        // Clicking the locked card must not bring the buy window into normal display.
        Assert.False(Windows.clubBuyInfoWindow.IsInNormalDisplay());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void ClubCardCountsInTheShopAndTheSlotsDailyLimitHoldsOnBothSides()
    {
        OpenShopAtCoins();
        ShopWindowClubItemSc slot0 = Windows.shopWindow.GetComponentsInChildren<ShopWindowClubItemSc>()[0];
        Assert.Equal("0", slot0.cardNumLabel.text);
        Click("shopWindow/dailyItemParentGo/clubItemPrefab(Clone)");
        player.Command("wait 1");
        // The label reads bought/limit for the day, so 0/1 is the count before any purchase.
        Assert.Equal("0/1", Windows.clubBuyInfoWindow.buyCntLabel.text);
        Click("clubBuyInfoWindow/buyBtnGo");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        // 5000 minus 4950 means 50 coins were taken for the card.
        Assert.Equal(4950, account.coin);
        Click("rewardWindow/okBtnGo");
        // The card count in the shop slot updates after the reward closes, so the check waits for
        // it instead of reading it at once.
        Assert.True(RunUntil(() => slot0.cardNumLabel.text == "1", 5));
        Assert.True(slot0.sellOutContent.activeSelf);
        Click("shopWindow/dailyItemParentGo/clubItemPrefab(Clone)");
        player.Command("wait 1");
        Assert.Equal("1/1", Windows.clubBuyInfoWindow.buyCntLabel.text);
        // Unlike the daily item, at the limit this window hides its buy button entirely.
        Assert.False(Windows.clubBuyInfoWindow.buyBtnGo.activeSelf);
        // A direct request for slot 0 past its limit changes neither the coins nor the card count
        // of 1.
        NetMgr.Instance().SendMsgHandle.BuyItemRequest(ShopInfo.buy_type_daily_special, 0, null);
        player.Command("wait 1");
        Assert.Equal(4950, account.coin);
        Assert.Equal(1, account.clubCards[0]);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void BallPackIsBoughtAtItsPriceAndKept()
    {
        OpenShopAtCoins();
        Click("shopWindow/ballItemParentGo/ballItemPrefab(Clone)");
        player.Command("wait 1");
        // Ball 1 comes in a coin pack and a gem pack; the first is bought.
        Assert.Equal(2, Windows.buyGolfWindow.packItemContainer.transform.childCount);
        Click("buyGolfWindow/packItemContainer/packItemPfb(Clone)");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        Assert.Equal("Distance ball X5", Windows.rewardWindow.rewardLabel.text);
        // 5000 minus 300 leaves 4700, and the server now holds 5 of ball 1.
        Assert.Equal(4700, UserInfo.baseData.Coin);
        Assert.Equal(5, account.balls[1]);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void GemPackPurchaseStaysUnpaid()
    {
        OpenShopAtCoins();
        Click("shopWindow/diamondItemParentGo/diamondItemPrefab(Clone)");
        player.Command("wait 1");
        Click("shopDiamondInfoWindow/buyBtnGo");
        player.Command("wait 2");
        // Tapping buy leaves gems unchanged on both sides and opens no reward window; the info
        // window stays up.
        Assert.Equal(100, UserInfo.baseData.Gem);
        Assert.Equal(100, account.gem);
        Assert.False(Windows.rewardWindow.IsInNormalDisplay());
        Assert.True(Windows.shopDiamondInfoWindow.IsInNormalDisplay());
        // The server sells gems only for a completed store purchase.
        NetMgr.Instance().SendMsgHandle.BuyItemRequest(ShopInfo.buy_type_gem, 0, null);
        player.Command("wait 1");
        Assert.Equal(100, account.gem);
    }

    [Fact]
    public void OpeningABoxShowsItsRewardsAndADuplicateAsGems()
    {
        // The cap in the park box is already had.
        account.parts.Add(9);
        // The box, star and new-item effects, each a particle system under its container.
        OpenBoxWindow box = Windows.openBoxWindow;
        // Keeps the added systems so the test can check that they play while the box is open and
        // stop once it closes.
        List<ParticleSystem> particles = new List<ParticleSystem>();
        foreach (Component container in new Component[] { box.boxContainerSc, box.starSc, box.newStuffContainerSc })
        {
            GameObject effect = new GameObject("effect");
            effect.transform.parent = container.transform;
            particles.Add(effect.AddComponent<ParticleSystem>());
        }
        OpenShopAtCoins();
        Click("shopWindow/boxItemParentGo/boxItemPrefab(Clone)");
        player.Command("wait 1");
        // The box info window lists 200 coins among the contents.
        Assert.Equal("X200", Windows.boxInfoWindow.coinNumLabel.text);
        Click("boxInfoWindow/buyBtnGo");
        // The reward label fills in after the window starts to appear, so the wait needs both
        // conditions.
        Assert.True(RunUntil(() => box.rewardLabel.text != "" && box.IsFinishAppearing(), 10));
        // The third line shows the duplicate cap turned into 20 gems.
        Assert.Equal("Coins X200\nDistance ball X3\nGems X20", Windows.openBoxWindow.rewardLabel.text);
        Assert.Equal(60, UserInfo.baseData.Gem);
        // 5000 plus the box's 200 gives 5200; the 60 gems are net of the box's price and the 20
        // for the duplicate.
        Assert.Equal(5200, UserInfo.baseData.Coin);
        Assert.All(particles, p => Assert.True(p.isPlaying));
        Click("openBoxWindow/okBtnGo");
        player.Command("wait 1");
        Assert.False(Windows.openBoxWindow.IsInNormalDisplay());
        // Closing stops them.
        Assert.Equal(new[] { false, false, false }, particles.ConvertAll(p => p.isPlaying).ToArray());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FreeCoinIsCollectedOnceItsLockEndsAndTheDailyRewardOnlyForToday()
    {
        Windows.freeRewardWindow.Show();
        player.Command("wait 1");
        Assert.True(Windows.freeRewardWindow.freeCoinItemSc.collectBtnGo.activeSelf);
        Click("freeRewardWindow/freeCoinItemSc/collectBtnGo");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        // 50 with the gold league's buff of 200%, as the slot offers it.
        Assert.Equal("Coins X150", Windows.rewardWindow.rewardLabel.text);
        // 5000 plus 150 gives 5150.
        Assert.Equal(5150, UserInfo.baseData.Coin);
        player.Command("wait 1");
        Assert.False(Windows.freeRewardWindow.freeCoinItemSc.collectBtnGo.activeSelf);
        // After about a second the countdown from the four-hour lock reads between 03:59:50 and
        // 03:59:59, so only its prefix is matched.
        Assert.StartsWith("Collect in 03:59:5", Windows.freeRewardWindow.freeCoinItemSc.cdTimeLabel.text);
        // Locked: the server gives nothing more.
        NetMgr.Instance().SendMsgHandle.GetFreeBonusRequest(FreeBonusCfgData.free_coin_id, null);
        player.Command("wait 1");
        // The server's coins stay at 5150 after the repeat request.
        Assert.Equal(5150, account.coin);
        Windows.rewardWindow.Back();
        Windows.freeRewardWindow.Back();
        player.Command("wait 1");

        // The first login day is today's; the second is not yet.
        Windows.dailyRewardWindow.Show();
        player.Command("wait 1");
        DailyRewardsItemSc[] days = Windows.dailyRewardWindow.GetComponentsInChildren<DailyRewardsItemSc>();
        // Only the first day's card offers collection; the second's button is hidden.
        Assert.True(days[0].collectBtnGo.activeSelf);
        Assert.False(days[1].collectBtnGo.activeSelf);
        // A direct request for the second day's id is refused, and coins stay at 5150.
        NetMgr.Instance().SendMsgHandle.GetFreeBonusRequest(FreeBonusCfgData.dayly_bonus_ids[1], null);
        player.Command("wait 1");
        Assert.Equal(5150, account.coin);
        // The path resolves to the first day's item, the one that is collectable today.
        player.Command("click MainSceneWindowManager/dailyRewardWindow/dailyItemParent/dailyRewardItemPfb(Clone)/collectBtnGo");
        Assert.True(RunUntil(() => Windows.rewardWindow.IsFinishAppearing(), 10));
        Assert.Equal("Coins X100", Windows.rewardWindow.rewardLabel.text);
        // 5150 plus 100 gives 5250; day one then swaps its button for the received mark.
        Assert.Equal(5250, UserInfo.baseData.Coin);
        Assert.False(days[0].collectBtnGo.activeSelf);
        Assert.True(days[0].receivedGo.activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PromotionShowsInItsLayoutAndIsBoughtWithGems()
    {
        BetterList<CCPromotionItem> ready = PromotionInfo.GetAllReadyPrmtList();
        // Takes the promotion with id 0 from the first two ready entries, so at least two must be
        // ready.
        CCPromotionItem multi = ready[0].Id == 0 ? ready[0] : ready[1];
        Windows.singlePrmtWindow.Show(multi);
        player.Command("wait 1");
        // The multi-reward layout is active and the gold layout is absent, so the window built
        // only the layout for this promotion's type.
        Assert.True(Windows.singlePrmtWindow.GetComponentInChildren<MultiRewardsPrmtWindowItemSc>().gameObject.activeSelf);
        Assert.Null(Windows.singlePrmtWindow.GetComponentInChildren<GoldPrmtWindowItemSc>());
        player.Command("click MainSceneWindowManager/singlePrmtWindow/prmtParentGo/multiRewardsPrmtPfb(Clone)/buyBtn");
        Assert.True(RunUntil(() => Windows.openBoxWindow.IsFinishAppearing(), 10));
        Assert.Equal("Coins X5,000", Windows.openBoxWindow.rewardLabel.text);
        // 100 minus 50 leaves 50 gems, and 5000 plus 5000 makes 10000 coins.
        Assert.Equal(50, UserInfo.baseData.Gem);
        Assert.Equal(10000, UserInfo.baseData.Coin);
        // Buying removes the promotion, leaving one of the two ready.
        Assert.Equal(1, PromotionInfo.GetAllReadyPrmtList().size);

        // A type-14 promotion shown after it takes its layout from the common gift config.
        Windows.openBoxWindow.Back();
        player.Command("wait 1");
        // This promotion is built on the client and never sent by the server; only its type and id
        // are set.
        Windows.singlePrmtWindow.Show(CCPromotionItem.CreateBuilder().SetType(14).SetId(0).Build());
        player.Command("wait 1");
        Assert.True(Windows.singlePrmtWindow.GetComponentInChildren<OneImgPrmtWindowItemSc>().gameObject.activeSelf);
        Assert.Null(Windows.singlePrmtWindow.GetComponentInChildren<MultiRewardsPrmtWindowItemSc>());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void RenameWithTheServerGoneEndsInTheTimeOutDialog()
    {
        Windows.changeUserNameWindow.Show("Ace");
        player.Command("wait 1");
        // Stopping the server after the window is already up means the rename request gets no
        // reply.
        server.Stop();
        player.Command("type MainSceneWindowManager/changeUserNameWindow/nameInput Birdie");
        Click("changeUserNameWindow/okBtnGo");
        // The limit is two more than the waiting-response timeout, so the timeout has surely fired
        // before the check.
        Assert.True(RunUntil(() => Windows.confirmWindow.IsFinishAppearing(), RenvoRa.WaittingResponseMessage.TIME_OUT + 2));
        Assert.Equal("The server did not answer in time", Windows.confirmWindow.contentLabel.text);
        // The waiting indicator is closed when the timeout dialog replaces it.
        Assert.False(Windows.waitingServerRespWindow.gameObject.activeSelf);
    }

    [Fact]
    public void RenameTakesTheCardAndIsRefusedWithoutOneAndRatePromptBehavesAsWritten()
    {
        // The account starts with one rename card.
        Assert.Equal(1, UserInfo.assetData.ChangeName.Num);
        Windows.changeUserNameWindow.Show("Ace");
        player.Command("wait 1");
        // "ThirteenChars" has 13 characters, one over the limit, so the client rejects it with a
        // tip and sends nothing.
        player.Command("type MainSceneWindowManager/changeUserNameWindow/nameInput ThirteenChars");
        Click("changeUserNameWindow/okBtnGo");
        Assert.Equal("A name has at most 12 characters", Windows.changeUserNameWindow.tipLabel.text);
        player.Command("type MainSceneWindowManager/changeUserNameWindow/nameInput Birdie");
        Click("changeUserNameWindow/okBtnGo");
        Assert.True(RunUntil(() => Windows.confirmWindow.IsFinishAppearing(), 10));
        Assert.Equal("Your name is now Birdie", Windows.confirmWindow.contentLabel.text);
        Assert.Equal("Birdie", UserInfo.baseData.Name);
        // A successful rename uses the card, going from 1 to 0, and closes the rename window.
        Assert.Equal(0, UserInfo.assetData.ChangeName.Num);
        Assert.False(Windows.changeUserNameWindow.IsInNormalDisplay());
        Click("confirmWindow/okBtnGo");
        player.Command("wait 1");

        // No card left: refused, the name stays.
        Windows.changeUserNameWindow.Show("Birdie");
        player.Command("wait 1");
        player.Command("type MainSceneWindowManager/changeUserNameWindow/nameInput Eagle");
        Click("changeUserNameWindow/okBtnGo");
        Assert.True(RunUntil(() => Windows.confirmWindow.IsFinishAppearing(), 10));
        Assert.Equal("You need a rename card to change your name", Windows.confirmWindow.contentLabel.text);
        // The server's record keeps "Birdie" after the refused rename.
        Assert.Equal("Birdie", account.name);

        // The prompt shows once a day: the first time wins reach 5.
        SettingData settings = GameData.Instance().settingData;
        settings.totalWinNum = 5;
        // Wins at 5 alone do not show the prompt; the static IsToCheckShowRate flag has to be set
        // as well.
        Assert.False(RateWindow.IsShowRate());
        RateWindow.IsToCheckShowRate = true;
        Assert.True(RateWindow.IsShowRate());
        // A high match count for the same day turns the prompt off again.
        settings.sameDayMatchCount = 10;
        Assert.False(RateWindow.IsShowRate());
        // The flag is static, so it is cleared here so that it does not carry into other tests.
        RateWindow.IsToCheckShowRate = false;
        Assert.Empty(EngineLoop.Exceptions);
    }
}
