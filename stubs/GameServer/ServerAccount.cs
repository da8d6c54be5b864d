// Stand-in for the game server's record of one account (kept in memory).
using System.Collections.Generic;
using com.golf.proto;

public class ServerAccount
{
    public string id;
    public string token;
    public string name;
    public long coin;
    public long gem;
    public long cup;
    public int leagueLv;
    // The recorded matches, each a list of its rounds' replays.
    public List<List<CCUserReplayItem>> contests = new List<List<CCUserReplayItem>>();
    // The in-match operations received, in order.
    public readonly List<object> matchRequests = new List<object>();
    // "nil" marks a third-party channel that is not bound.
    public string mailAddr = "nil";
    public string phoneNo = "nil";
    public int sevenHoleProgress;
    public int sevenHoleOwnCnt;
    public CCBestHistoryRankStatus bestHistoryRankStatus = CCBestHistoryRankStatus.DefaultInstance;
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

    // Type 0 items are the assets: id 0 coin, 1 gem, 2 cup; the stand-in keeps no other items.
    public void AddItem(CCItem item)
    {
        if (item.Type == 0)
        {
            if (item.Id == 0) coin += item.Num;
            else if (item.Id == 1) gem += item.Num;
            else if (item.Id == 2) cup += item.Num;
        }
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
        CCUserData.Builder userData = CCUserData.CreateBuilder().SetBaseData(baseData).SetAssetData(CCAssetData.DefaultInstance)
            .SetFreeBonus(bonus.Build()).SetPromotion(promotion.Build());
        if (dailySpecial != null)
        {
            userData.SetStoreDailySpecial(dailySpecial);
        }
        return userData.Build();
    }
}
