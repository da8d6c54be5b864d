/*
 * Supplies sprite and texture names for player head frames, head icons and brands; frame names are
 * a prefix plus an id, and the defaults use id 0.
 */
using UnityEngine;
using Message;

public class UserInfoUtil
{
    public static string GetHeadFrameName(int id)
    {
        return "frame_" + id;
    }

    public static string GetDefaultHeadIconTexName()
    {
        return "ui_headportrait";
    }

    public static string GetDefaultHeadFrameSpriteName()
    {
        return UserInfoUtil.GetHeadFrameName(0);
    }
    public static string GetDefaultBrandSpriteName()
    {
        return BadgeInfoUtil.GetBadgeSpriteName(0);
    }
}
