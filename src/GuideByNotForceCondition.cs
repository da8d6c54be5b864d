/*
 * Static checks that decide whether each optional guide (match, club, decorate) should be offered.
 * Every check first requires SettingInfo to report the box-opening tutorial as finished, then
 * tests the player's state.
 */
using UnityEngine;
using com.golf.proto;

public class GuideByNotForceCondition 
{
    //===========================================
    // 匹配引导
    public static bool IsSuitForMatchGuide()
    {
        if (!SettingInfo.IsFinishTutorialOpenBox())
            return false;
        CCVsModeState vsState = VsModeInfo.GetVsModeState(VsModeCfgData.idvd_ids[0]);
        // The match guide is offered only while the state for the first listed individual mode
        // exists and its AllCnt is at most 1.
        if (vsState == null || vsState.AllCnt > 1)
            return false;
        return true;
    }
    //===========================================
    // 球杆引导
    public static bool IsSuitForClubGuide()
    {

        if (!SettingInfo.IsFinishTutorialOpenBox())
            return false;
        // Any club with Lv above 0 disables the club guide, even when some club could be upgraded.
        for (int i = 0, len = UserInfo.assetData.ClubsCount; i < len; i++)
        {
            com.golf.proto.CCClubItem item = UserInfo.assetData.GetClubs(i);
            if (item.Lv > 0)
                return false;
        }
        return GetOneUpgradeClub() != null;
    }
    public static CCClubItem GetOneUpgradeClub()
    {
        for (int i = 0, len = UserInfo.assetData.ClubsCount; i < len; i++)
        {
            CCClubItem item = UserInfo.assetData.GetClubs(i);
            ClubCfgData clubCfgData = ClubCfgData.GetDataById(item.Id);
            if (clubCfgData.canUpgrade)
            {
                // The entry at the club's current level gives the card cost of its next upgrade.
                BaseItemData upd = clubCfgData.upgradeClubCardList[item.Lv];
                if (item.Lv >= clubCfgData.m_LvToplimit) continue;
                // For example, a cost of 5 cards with CardNum 3 skips the club. The first club
                // that meets both checks is returned.
                if (item.CardNum < upd.num) continue;
                return item;
            }
        }
        return null;
    }

    //=====================================================
    // 球衣引导
    public static bool IsSuitForDecorateGuide()
    {
        if (!SettingInfo.IsFinishTutorialOpenBox())
            return false;
        // The decorate guide needs every suit at its default and hasEquipDecorate unset.
        if (!DecorateInfo.IsAllDefaultSuit())
            return false;
        if (GameData.Instance().settingData.hasEquipDecorate)
            return false;
        return true;
    }
}
