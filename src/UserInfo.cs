using System.Collections.Generic;
using com.golf.proto;

/// <summary>
/// The player's own data as the server last sent it; each update is also kept in PlayerData.
/// </summary>
public class UserInfo
{
    public static CCBaseData baseData = CCBaseData.DefaultInstance;
    public static CCAssetData assetData = CCAssetData.DefaultInstance;
    // The player's clubs by id, as the screens show them.
    public static Dictionary<int, CCClubItem> uiClubDataDict = new Dictionary<int, CCClubItem>();

    // A part the message leaves out stays as it was.
    public static void SyncCCUserData(CCUserData userData)
    {
        if (userData.HasBaseData)
        {
            SyncBaseData(userData.BaseData);
        }
        if (userData.HasAssetData)
        {
            assetData = userData.AssetData;
            GameData.Instance().playerData.user_data.Update(assetData);
        }
        if (userData.HasSuitData)
        {
            DecorateInfo.SyncSuitData(userData.SuitData);
        }
        if (userData.HasStoreDailySpecial)
        {
            ShopInfo.SyncDailySpecialStatus(userData.StoreDailySpecial);
        }
        if (userData.HasFreeBonus)
        {
            FreeBonusInfo.SyncFreeBonusStatus(userData.FreeBonus);
        }
        if (userData.HasPromotion)
        {
            PromotionInfo.SyncPromotionStatus(userData.Promotion);
        }
    }

    public static void SyncBaseData(CCBaseData data)
    {
        baseData = data;
        GameData.Instance().playerData.user_data.Update(data);
    }

    /// <summary>
    /// An unlocking box whose unlock time has passed is ready, though the server still says
    /// unlocking.
    /// </summary>
    public static bool IsTimeBoxRealUnlocking(CCTimeBoxItem timeBoxItem)
    {
        return timeBoxItem.State == (int)VSTimeBoxStatePBEnum.UNLOCKING && GetUnlockingRemainTimeInMilSec(timeBoxItem) > 0;
    }

    public static long GetUnlockingRemainTimeInMilSec(CCTimeBoxItem timeBoxItem)
    {
        long remainTime = timeBoxItem.UnlockEndTime - NetData.GetEstimateServerTime();
        return remainTime > 0 ? remainTime : 0;
    }

    public static void UpdateUIEquipedClubData()
    {
        uiClubDataDict.Clear();
        for (int i = 0; i < assetData.ClubsCount; i++)
        {
            uiClubDataDict[assetData.GetClubs(i).Id] = assetData.GetClubs(i);
        }
    }

    // item: a price (type_id_num) whose id is the currency, 0 coin, 1 gem
    public static bool IsCoinOrGemEnough(BaseItemData item)
    {
        long have = item.id == ItemId.crcy_coin ? baseData.Coin : baseData.Gem;
        return have >= item.num;
    }
}
