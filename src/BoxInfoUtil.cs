/*
 * Helpers for boxes: turning an offset into a box-table id, telling box item types apart, finding
 * a box's config row by type, and giving its name, quality colour, icon and instant-open price.
 */
using UnityEngine;

public class BoxInfoUtil
{
	//箱子表里的id = 偏移(段位、球场序号等) + box_id_base
	public const int box_id_base = 100;

	public static int GetRealBoxIdByOffset(int offset)
	{
		// Example: offset 3 gives box id 103.
		return box_id_base + offset;
	}

	//物品类型：7对战箱子，20七洞箱子，109球场箱子，203商店箱子
	public static bool IsBox(int type)
	{
		return type == 7 || type == 20 || type == 109 || type == 203;
	}

	public static BaseBoxData GetBaseBoxData_NoOffset(int type, int id)
	{
		switch (type)
		{
			case 7:
				// The id is used as given; no box_id_base is added here.
				return VsBoxCfgData.GetDataById(id);
			case 20:
				return SevenHoleBoxCfgData.GetDataById(id);
			case 109:
				return TierBoxCfgData.GetDataById(id);
			case 203:
				return StoreBoxCfgData.GetDataById(id);
		}
		// Any type that is not a box has no row.
		return null;
	}

	public static string GetBoxName(int type, int desId)
	{
		// The key joins type and description id, for example "box_name_203_5".
		return I18NUtil.GetValue("box_name_" + type + "_" + desId);
	}

	public static Color GetBoxColorByQuality(int quality)
	{
		switch (quality)
		{
			case ItemId.box_quality_premium:
				return new Color(0.3f, 0.6f, 1f);
			case ItemId.box_quality_fantastic:
				return new Color(0.7f, 0.3f, 1f);
			case ItemId.box_quality_champion:
				return new Color(1f, 0.6f, 0.1f);
		}
		// Qualities other than the three listed show white.
		return Color.white;
	}

	public static void UpdateBoxAtlasAndSpriteName(UISprite sprite, int iconId)
	{
		sprite.atlas = Resources.Load<UIAtlas>("BoxAtlas");
		sprite.spriteName = "box_" + iconId;
	}

	//立即打开所需钻石按剩余时间占总时长的比例算，向上取整
	public static long GetBoxOpenDiamond(long remainMilSec, long openTime, int num)
	{
		// Example: 30 minutes left (1,800,000 ms) of a one-hour box (3,600,000 ms) with num 10
		// costs 5; 1 ms left still costs 1.
		return (long)Mathf.Ceil(num * (float)remainMilSec / openTime);
	}
}
