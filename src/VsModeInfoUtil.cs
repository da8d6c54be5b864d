/*
 * Builds versus-mode sprite names, localized names, scene id lists and a room heat level. Each of
 * the six sprite getters folds ids of 7 and up down by 5 before appending the id to its own
 * prefix.
 */
using System.Collections.Generic;

public class VsModeInfoUtil
{
    public static string GetScenePreViewSpriteName(int iconId)
    {
        // For example, 7 becomes 2 and 9 becomes 4, so those ids reuse the art of ids 2 and 4; ids
        // below 7 pass through unchanged.
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "arena_" + iconId;
    }

    public static string GetCupFrameSpriteName(int iconId)
    {
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "arena_cup_" + iconId;
    }

    public static string GetPrizeFrameSpriteName(int iconId)
    {
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "arena_prize_" + iconId;
    }

    public static string GetInfoBtnPrizeSpriteName(int iconId)
    {
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "arena_i_" + iconId;
    }

    public static string GetIconSpriteName(int iconId)
    {
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "title_" + iconId;
    }

    public static string GetBottomBgSpriteName(int iconId)
    {
        if (iconId >= 7)
        {
            iconId -= 5;
        }
        return "bottom_arena_" + iconId;
    }

    public static string GetName(int descId)
    {
        // Looks up localized text under a key built from the description id.
        string key = "vsmodecfg_des_" + descId;
        return I18NUtil.GetValue(key);
    }

    public static IList<int> GetVsModeAllScenes(VsModeCfgData vsModeCfgData)
    {
        var list = new List<int>();
        // Regular level ids come first, then extra ones, each in stored order; duplicates are
        // kept.
        for (int i = 0; i < vsModeCfgData.m_LevelIds.size; i++)
        {
            list.Add(vsModeCfgData.m_LevelIds[i]);
        }
        for (int i = 0; i < vsModeCfgData.m_ExLevelIds.size; i++)
        {
            list.Add(vsModeCfgData.m_ExLevelIds[i]);
        }
        return list;
    }

    public static int GetRoomHotLevel(int playerCnt)
    {
        // Thresholds are inclusive upper bounds: 10 gives 1, 150 gives 3 and 301 gives 5; zero or
        // negative counts give 1.
        if(playerCnt <= 10)
        {
            return 1;
        }
        if(playerCnt <= 100)
        {
            return 2;
        }
        if(playerCnt <= 200)
        {
            return 3;
        }
        if(playerCnt <= 300)
        {
            return 4;
        }
        return 5;
    }
}
