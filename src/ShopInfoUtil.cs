/*
 * Builds diamond and gold icon sprite names by appending the icon id to a fixed prefix.
 */
using UnityEngine;

public class ShopInfoUtil
{
    public static string GetDiamondSpriteName(int iconId)
    {
        return "diamond_" + iconId;
    }
    public static string GetGoldSpriteName(int iconId)
    {
        return "gold_" + iconId;
    }
}
