// Stand-in for the game server's shop: daily specials, buying, boxes and free bonuses, priced from the config tables in its Cfg folder.
using System;
using System.Collections.Generic;
using System.IO;
using com.golf.proto;
using Google.ProtocolBuffers;

public class ServerShop
{
    const int state_showing = (int)EnumCCFreeBonusItemState.ITEM_SHOWING;
    const int state_locked = (int)EnumCCFreeBonusItemState.ITEM_LOCKED;
    const int state_received = (int)EnumCCFreeBonusItemState.ITEM_RECEIVED;
    const long hour = 3600000L;

    readonly ServerData data;
    readonly ServerTable coins, dailyCfg, dailyItems, clubCards, clubs, storeBoxes, tierBoxes, sevenHoleBoxes, storeBalls, bonuses, leagues, suitParts;
    readonly Dictionary<int, ServerTable> gifts = new Dictionary<int, ServerTable>();
    readonly Random random = new Random();

    public ServerShop(ServerData data, string cfgPath)
    {
        this.data = data;
        Func<string, string, ServerTable> table = (name, key) => new ServerTable(Path.Combine(cfgPath, name + ".csv"), key);
        coins = table("StoreCoinCfg", "Id");
        dailyCfg = table("StoreDailySpecialCfg", "Id");
        dailyItems = table("StoreDailySpecialRandomItemCfg", "Id");
        clubCards = table("StoreDailySpecialClubCardCfg", "Id");
        clubs = table("ClubCfg", "Id");
        storeBoxes = table("StoreBoxCfg", "Id");
        tierBoxes = table("TierBoxCfg", "Id");
        sevenHoleBoxes = table("SevenHoleBoxCfg", "Id");
        storeBalls = table("StoreBallCfg", "Id");
        bonuses = table("FreeBonusCfg", "Id");
        leagues = table("LeagueCfg", "Id");
        suitParts = table("NewSuitPartsCfg", "Count");
        gifts[(int)EnumPmtItemType.TriggerGiftPackage] = table("TriggerGiftPkgCfg", "Id");
        gifts[(int)EnumPmtItemType.ComGiftPackage] = table("ComPmtGiftPkgCfg", "Id");
    }

    long Now()
    {
        return data.Now();
    }

    /// <summary>
    /// A new account's bonuses and promotions, from the settings: the login day whose reward is
    /// ready (the days before it are taken), when the free coin unlocks, the promotions on offer.
    /// </summary>
    public static void Seed(ServerAccount a, ServerData data)
    {
        long now = data.Now();
        int day = data.GetInt("daily_bonus_day");
        for (int i = 0; i < FreeBonusCfgData.dayly_bonus_ids.Length; i++)
        {
            SetBonus(a, FreeBonusCfgData.dayly_bonus_ids[i], i + 1 < day ? state_received : i + 1 == day ? state_showing : state_locked, 0);
        }
        SetBonus(a, FreeBonusCfgData.free_coin_id, state_locked, now + data.GetInt("free_coin_unlock_seconds") * 1000L);
        foreach (int id in FreeBonusCfgData.video_ids)
        {
            SetBonus(a, id, state_showing, 0);
        }
        SetBonus(a, FreeBonusCfgData.bind_fb_id, state_locked, 0);
        a.videoResetTime = now + 24 * hour;
        foreach (string p in data.Get("promotions").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] t = p.Split('_');
            a.promotions.Add(CCPromotionItem.CreateBuilder().SetType(int.Parse(t[0])).SetId(int.Parse(t[1]))
                .SetEndTime(now + int.Parse(t[2]) * hour).Build());
        }
    }

    static void SetBonus(ServerAccount a, int id, int state, long ulkTime)
    {
        a.bonuses[id] = CCFreeBonusItemState.CreateBuilder().SetId(id).SetState(state).SetUlkTime(ulkTime).Build();
    }

    // New specials once the day's have expired: the slots the settings name, each bought 0 times.
    public IMessage GetStoreDailySpecial(ServerSession session, byte[] content)
    {
        ServerAccount a = session.account;
        if (a.dailySpecial == null || a.dailySpecial.RefreshTime <= Now())
        {
            CCStoreDailySpecialStatus.Builder status = CCStoreDailySpecialStatus.CreateBuilder()
                .SetRefreshTime(Now() + data.GetInt("daily_special_refresh_hours") * hour);
            string[] slots = data.Get("daily_specials").Split(',');
            for (int i = 0; i < slots.Length; i++)
            {
                string[] t = slots[i].Split('_');
                CCItem item = CCItem.CreateBuilder().SetType(int.Parse(t[0])).SetId(int.Parse(t[1])).Build();
                status.AddStates(CCStoreDailySpcecialState.CreateBuilder().SetId(i).SetItem(item).SetBuyCnt(0).Build());
            }
            a.dailySpecial = status.Build();
        }
        return CCGetStoreDailySpecialResponse.CreateBuilder().SetResult(ResultCode.ok).SetUserData(a.ToUserData()).Build();
    }

    public IMessage BuyItem(ServerSession session, byte[] content)
    {
        CCBuyItemRequest req = CCBuyItemRequest.ParseFrom(content);
        ServerAccount a = session.account;
        List<CCRewardItem> rewards = new List<CCRewardItem>();
        int result;
        if (req.Type == ShopInfo.buy_type_coin && coins.Has(req.Id))
        {
            result = Pay(a, coins.GetItems(req.Id, "Price")[0], coins.GetItems(req.Id, "Coin"), rewards, ServerAccount.behavior_buy_coins);
        }
        else if (req.Type == ShopInfo.buy_type_ball && storeBalls.Has(req.Id))
        {
            result = Pay(a, storeBalls.GetItems(req.Id, "Price")[0], storeBalls.GetItems(req.Id, "Ball"), rewards, ServerAccount.behavior_buy_item);
        }
        else if (req.Type == ShopInfo.buy_type_daily_special && a.dailySpecial != null && req.Id < a.dailySpecial.StatesCount)
        {
            result = BuyDailySpecial(a, req.Id, rewards);
        }
        else if (gifts.ContainsKey(req.Type) && a.promotions.Exists(p => p.Type == req.Type && p.Id == req.Id && p.EndTime > Now()))
        {
            result = Pay(a, gifts[req.Type].GetItems(req.Id, "Cost")[0], gifts[req.Type].GetItems(req.Id, "Rewards"), rewards, ServerAccount.behavior_buy_item);
            if (result == ResultCode.ok)
            {
                a.promotions.RemoveAll(p => p.Type == req.Type && p.Id == req.Id);
            }
        }
        else
        {
            // Gems are sold only through a completed store purchase, which this host never has.
            result = ResultCode.err_invalid;
        }
        CCBuyItemResponse.Builder resp = CCBuyItemResponse.CreateBuilder().SetResult(result).SetUserData(a.ToUserData());
        rewards.ForEach(r => resp.AddRitems(r));
        return resp.Build();
    }

    // A club card costs more with each bought that day; a box slot gives the box's contents; the
    // other slots give between Min and Max of their goods.
    int BuyDailySpecial(ServerAccount a, int slot, List<CCRewardItem> rewards)
    {
        CCStoreDailySpcecialState state = a.dailySpecial.GetStates(slot);
        if (state.BuyCnt >= dailyCfg.GetInt(state.Id, "BuyToplimit"))
        {
            return ResultCode.err_top_limit;
        }
        CCItem price;
        List<CCItem> goods = new List<CCItem>();
        if (state.Item.Type == 204)
        {
            int quality = clubs.GetInt(state.Item.Id, "Quality");
            price = null;
            for (int i = 0; clubCards.Has(i); i++)
            {
                if (clubCards.GetInt(i, "Quality") == quality && clubCards.GetInt(i, "Times") == state.BuyCnt)
                {
                    price = clubCards.GetItems(i, "Price1")[0];
                }
            }
            if (price == null)
            {
                return ResultCode.err_top_limit;
            }
            goods.Add(CCItem.CreateBuilder().SetType(104).SetId(state.Item.Id).SetNum(1).Build());
        }
        else
        {
            int id = state.Item.Id;
            price = dailyItems.GetItems(id, "Price")[0];
            CCItem item = dailyItems.GetItems(id, "Goods")[0];
            if (item.Type == 109)
            {
                goods.AddRange(tierBoxes.GetItems(BoxInfoUtil.GetRealBoxIdByOffset(item.Id), "BaseItems"));
            }
            else
            {
                int num = random.Next(dailyItems.GetInt(id, "Min"), dailyItems.GetInt(id, "Max") + 1);
                goods.Add(item.ToBuilder().SetNum(num).Build());
            }
        }
        int result = Pay(a, price, goods, rewards, ServerAccount.behavior_buy_item);
        if (result == ResultCode.ok)
        {
            CCStoreDailySpecialStatus.Builder status = a.dailySpecial.ToBuilder();
            status.StatesList[slot] = state.ToBuilder().SetBuyCnt(state.BuyCnt + 1).Build();
            a.dailySpecial = status.Build();
        }
        return result;
    }

    // Only the shop's boxes are opened here, paid with their price.
    public IMessage OpenBox(ServerSession session, byte[] content)
    {
        CCOpenBoxRequest req = CCOpenBoxRequest.ParseFrom(content);
        ServerAccount a = session.account;
        List<CCRewardItem> rewards = new List<CCRewardItem>();
        int result = ResultCode.err_invalid;
        if (req.Type == 203 && storeBoxes.Has(req.Id))
        {
            result = Pay(a, storeBoxes.GetItems(req.Id, "Equivalent")[0], storeBoxes.GetItems(req.Id, "BaseItems"), rewards, ServerAccount.behavior_open_box);
        }
        CCOpenBoxResponse.Builder resp = CCOpenBoxResponse.CreateBuilder().SetResult(result).SetUserData(a.ToUserData());
        rewards.ForEach(r => resp.AddRitems(r));
        return resp.Build();
    }

    // A seven-hole box won (type 20): its contents, as a shop box gives them.
    public void OpenSevenHoleBox(ServerAccount a, CCItem box, List<CCRewardItem> rewards)
    {
        Give(a, ServerAccount.behavior_open_box, new List<CCItem> { box }, sevenHoleBoxes.GetItems(box.Id, "BaseItems"), rewards);
    }

    // The free coin once unlocked (then locked again for its CD) with the league's buff, or a bonus
    // that is showing.
    public IMessage GetFreeBonus(ServerSession session, byte[] content)
    {
        int id = CCGetFreeBonusRequest.ParseFrom(content).Id;
        ServerAccount a = session.account;
        CCGetFreeBonusResponse.Builder resp = CCGetFreeBonusResponse.CreateBuilder();
        CCFreeBonusItemState state;
        int result = ResultCode.err_not_unlock;
        if (a.bonuses.TryGetValue(id, out state))
        {
            bool unlocked = id == FreeBonusCfgData.free_coin_id && state.State == state_locked && state.UlkTime <= Now();
            if (state.State == state_showing || unlocked)
            {
                List<CCRewardItem> rewards = new List<CCRewardItem>();
                List<CCItem> goods = bonuses.GetItems(id, "Rewards");
                if (id == FreeBonusCfgData.free_coin_id)
                {
                    goods = goods.ConvertAll(item => WithLeagueBuff(a, item));
                    SetBonus(a, id, state_locked, Now() + bonuses.GetInt(id, "CD") * 1000L);
                }
                else
                {
                    SetBonus(a, id, state_received, 0);
                }
                Give(a, ServerAccount.behavior_free_bonus, new List<CCItem>(), goods, rewards);
                rewards.ForEach(r => resp.AddRitems(r));
                result = ResultCode.ok;
            }
        }
        return resp.SetResult(result).SetUserData(a.ToUserData()).Build();
    }

    // The coins with the league's free-coin buff added: (buff + 100) x coins / 100 (LeagueCfg's Buffs).
    CCItem WithLeagueBuff(ServerAccount a, CCItem item)
    {
        CCItem buff = leagues.GetItems(a.leagueLv, "Buffs").Find(b => b.Id == ItemId.buff_free_coin_add_pcnt);
        bool isCoin = item.Type == 0 && item.Id == ItemId.crcy_coin;
        return isCoin && buff != null ? item.ToBuilder().SetNum((buff.Num + 100) * item.Num / 100).Build() : item;
    }

    // A rename card is used up by a name of at most 12 characters; without one nothing is renamed.
    public IMessage ChangeItem(ServerSession session, byte[] content)
    {
        CCChangeItemRequest req = CCChangeItemRequest.ParseFrom(content);
        ServerAccount a = session.account;
        int result = ResultCode.err_invalid;
        if (req.ItemId == ItemId.change_item_name && a.renameCards > 0)
        {
            result = req.Value.Length > ChangeUserNameWindow.name_max_length ? ResultCode.err_too_length : ResultCode.ok;
        }
        if (result == ResultCode.ok)
        {
            a.name = req.Value;
            a.renameCards--;
        }
        return CCChangeItemResponse.CreateBuilder().SetResult(result).SetUserData(a.ToUserData())
            .SetItemId(req.ItemId).SetValue(req.Value).Build();
    }

    internal int Pay(ServerAccount a, CCItem price, List<CCItem> goods, List<CCRewardItem> rewards, int behavior)
    {
        bool isCoin = price.Id == ItemId.crcy_coin;
        if ((isCoin ? a.coin : a.gem) < price.Num)
        {
            return ResultCode.err_not_enough;
        }
        if (isCoin)
        {
            a.coin -= price.Num;
        }
        else
        {
            a.gem -= price.Num;
        }
        Give(a, behavior, new List<CCItem> { price }, goods, rewards);
        return ResultCode.ok;
    }

    // A dress-up part the player already has comes as what it is worth (its Equivalent); the
    // change goes into the item history.
    internal void Give(ServerAccount a, int behavior, List<CCItem> cost, List<CCItem> goods, List<CCRewardItem> rewards)
    {
        foreach (CCItem item in goods)
        {
            CCRewardItem.Builder reward = CCRewardItem.CreateBuilder().SetItem(item);
            int part = PartRow(item);
            if (part >= 0 && (a.parts.Contains(part) || suitParts.GetInt(part, "Own") == 1))
            {
                reward.SetRepItem(item).SetItem(suitParts.GetItems(part, "Equivalent")[0]);
            }
            else if (part >= 0)
            {
                a.parts.Add(part);
            }
            CCRewardItem r = reward.Build();
            a.AddItem(r.Item);
            rewards.Add(r);
        }
        a.Record(Now(), behavior, cost, rewards.ConvertAll(r => r.Item));
    }

    int PartRow(CCItem item)
    {
        for (int i = 1; suitParts.Has(i); i++)
        {
            if (suitParts.GetInt(i, "Type") == item.Type && suitParts.GetInt(i, "Id") == item.Id)
            {
                return i;
            }
        }
        return -1;
    }
}
