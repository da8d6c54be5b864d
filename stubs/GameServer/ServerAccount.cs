// Stand-in for the game server's record of one account (kept in memory).
using System.Collections.Generic;
using com.golf.proto;

public class ServerAccount
{
    // The BehaviorId of ItemsDetailCfg's rows: what an item history record tells of.
    public const int behavior_open_box = 10;
    public const int behavior_buy_coins = 11;
    public const int behavior_match_reward = 12;
    public const int behavior_mail = 13;
    public const int behavior_buy_item = 14;
    public const int behavior_free_bonus = 15;
    public const int behavior_sign_up = 16;

    public string id;
    public string token;
    public string name;
    public long coin;
    public long gem;
    public long cup;
    public int leagueLv;
    public int renameCards;
    // Cards by club id, balls by ball id.
    public SortedDictionary<int, int> clubCards = new SortedDictionary<int, int>();
    public Dictionary<int, long> balls = new Dictionary<int, long>();
    public CCSuitData suitData = CCSuitData.DefaultInstance;
    // The recorded matches, each a list of its rounds' replays, and each round's stroke by its combId.
    public List<List<CCUserReplayItem>> contests = new List<List<CCUserReplayItem>>();
    public Dictionary<string, CCOperateData> strokes = new Dictionary<string, CCOperateData>();
    // The in-match operations received, in order.
    public readonly List<object> matchRequests = new List<object>();
    // "nil" marks a third-party channel that is not bound.
    public string mailAddr = "nil";
    public string phoneNo = "nil";
    public int sevenHoleProgress;
    public int sevenHoleOwnCnt;
    public List<CCTimeBoxItem> timeBoxes = new List<CCTimeBoxItem>();
    public CCHistoryRankStatus historyRankStatus = CCHistoryRankStatus.DefaultInstance;
    // The shop's part (ServerShop): today's specials, the free bonuses, promotions, dress-up parts had.
    public CCStoreDailySpecialStatus dailySpecial;
    public Dictionary<int, CCFreeBonusItemState> bonuses = new Dictionary<int, CCFreeBonusItemState>();
    public long videoResetTime;
    public List<CCPromotionItem> promotions = new List<CCPromotionItem>();
    public HashSet<int> parts = new HashSet<int>();
    public CCSettingStatus settingStatus = CCSettingStatus.CreateBuilder().SetSound(true).SetNotification(true).Build();
    public List<CCMailItem> mails = new List<CCMailItem>();
    // Newest first.
    public List<CCItemDetail> itemDetails = new List<CCItemDetail>();

    // Type 0 items are the assets: id 0 coin, 1 gem, 2 cup; type 2 balls, type 104 club cards.
    public void AddItem(CCItem item)
    {
        if (item.Type == 0)
        {
            if (item.Id == ItemId.crcy_coin) coin += item.Num;
            else if (item.Id == ItemId.crcy_gem) gem += item.Num;
            else if (item.Id == ItemId.crcy_cup) cup += item.Num;
        }
        else if (item.Type == 2)
        {
            long num;
            balls.TryGetValue(item.Id, out num);
            balls[item.Id] = num + item.Num;
        }
        else if (item.Type == 104)
        {
            int num;
            clubCards.TryGetValue(item.Id, out num);
            clubCards[item.Id] = num + (int)item.Num;
        }
    }

    // An item history record at that server time, put first.
    public void Record(long time, int behavior, IEnumerable<CCItem> cost, IEnumerable<CCItem> got)
    {
        CCItemDetail.Builder detail = CCItemDetail.CreateBuilder().SetTime(time).SetBehavior(behavior);
        detail.CostItemsList.Add(cost);
        detail.GetItemsList.Add(got);
        itemDetails.Insert(0, detail.Build());
    }

    // How many times each trophy level was reached, from the trophy history.
    public CCBestHistoryRankStatus BestHistoryRankStatus()
    {
        CCBestHistoryRankStatus.Builder best = CCBestHistoryRankStatus.CreateBuilder();
        SortedDictionary<int, int> world = new SortedDictionary<int, int>();
        SortedDictionary<int, List<int>> tnmt = new SortedDictionary<int, List<int>>();
        foreach (CCWorldLdbdHistoryRankItem item in historyRankStatus.WorldLdbdItemsList)
        {
            int cnt;
            world.TryGetValue(item.Level, out cnt);
            world[item.Level] = cnt + 1;
        }
        foreach (CCTnmtHistoryRankItem item in historyRankStatus.TnmtItemsList)
        {
            if (!tnmt.ContainsKey(item.Level)) tnmt[item.Level] = new List<int>();
            List<int> gradeCnts = tnmt[item.Level];
            while (gradeCnts.Count <= item.Grade) gradeCnts.Add(0);
            gradeCnts[item.Grade]++;
        }
        foreach (KeyValuePair<int, int> level in world)
        {
            best.AddWorldLdbdItems(CCWoldLdbdBestHistoryRankItem.CreateBuilder().SetLevel(level.Key).SetCnt(level.Value).Build());
        }
        foreach (KeyValuePair<int, List<int>> level in tnmt)
        {
            CCTnmtBestHistoryRankItem.Builder item = CCTnmtBestHistoryRankItem.CreateBuilder().SetLevel(level.Key);
            item.GradeCntsList.Add(level.Value);
            best.AddTnmtItems(item.Build());
        }
        return best.Build();
    }

    public CCUserAccount ToUserAccount()
    {
        CCThirdAccount third = CCThirdAccount.CreateBuilder().SetSocialId("nil").SetMailAddr(mailAddr).SetPhoneNo(phoneNo).Build();
        return CCUserAccount.CreateBuilder().SetId(id).SetToken(token).SetThirdAccount(third).Build();
    }

    public CCSimpleUserData ToSimpleUserData()
    {
        return CCSimpleUserData.CreateBuilder().SetId(id).SetName(name).SetCup((int)cup).SetLeagueLv(leagueLv).Build();
    }

    public CCUserData ToUserData()
    {
        CCBaseData baseData = CCBaseData.CreateBuilder().SetId(id).SetName(name).SetCoin(coin).SetGem(gem)
            .SetCup(cup).SetLeagueLv(leagueLv).Build();
        CCFreeBonusStatus.Builder bonus = CCFreeBonusStatus.CreateBuilder().SetVideoResetTime(videoResetTime);
        foreach (CCFreeBonusItemState state in bonuses.Values)
        {
            bonus.AddItems(state);
        }
        CCPromotionStatus.Builder promotion = CCPromotionStatus.CreateBuilder();
        promotions.ForEach(p => promotion.AddItems(p));
        CCAssetData.Builder assetData = CCAssetData.CreateBuilder()
            .SetChangeName(CCItem.CreateBuilder().SetId(ItemId.change_item_name).SetNum(renameCards).Build());
        foreach (KeyValuePair<int, int> card in clubCards)
        {
            assetData.AddClubs(CCClubItem.CreateBuilder().SetId(card.Key).SetCardNum(card.Value).Build());
        }
        timeBoxes.ForEach(b => assetData.AddTimeBoxes(b));
        CCUserData.Builder userData = CCUserData.CreateBuilder().SetBaseData(baseData).SetAssetData(assetData.Build())
            .SetSuitData(suitData).SetFreeBonus(bonus.Build()).SetPromotion(promotion.Build());
        if (dailySpecial != null)
        {
            userData.SetStoreDailySpecial(dailySpecial);
        }
        return userData.Build();
    }
}
