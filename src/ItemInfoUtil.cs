/*
 * Scans reward or item lists by type, and sometimes id. GetCoinNum, GetVsBox and GetItem return
 * the first match, while both GetNum overloads add up every match.
 */
using com.golf.proto;
using System;
using System.Collections.Generic;

public class ItemInfoUtil
{
	/// <summary>
	/// Returns only the first coin entry; later coin entries are ignored.
	/// </summary>
	public static long GetCoinNum(IList<CCRewardItem> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			CCRewardItem cCRewardItem = list[i];
			if (cCRewardItem.Item.Type == 0 && cCRewardItem.Item.Id == ItemId.crcy_coin)
			{
				return cCRewardItem.Item.Num;
			}
		}
		return 0L;
	}

	/// <summary>
	/// Returns the first reward of item type 7, or null.
	/// </summary>
	public static CCRewardItem GetVsBox(IList<CCRewardItem> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			CCRewardItem cCRewardItem = list[i];
			if (cCRewardItem.Item.Type == 7)
			{
				return cCRewardItem;
			}
		}
		return null;
	}

	/// <summary>
	/// Adds Num over all entries of the type. Entries of 5 and 3 give 8, and an empty list gives 0.
	/// </summary>
	public static long GetNum(IList<CCRewardItem> list, int type)
	{
		long num = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			CCRewardItem cCRewardItem = list[i];
			if (cCRewardItem.Item.Type == type)
			{
				num += cCRewardItem.Item.Num;
			}
		}
		return num;
	}

	public static long GetNum(IList<BaseItemData> list, int type, int id)
	{
		long num = 0L;
		for (int i = 0; i < list.Count; i++)
		{
			BaseItemData baseItemData = list[i];
			if (baseItemData.type == type && baseItemData.id == id)
			{
				num += baseItemData.num;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the first item of the type, or null.
	/// </summary>
	public static BaseItemData GetItem(IList<BaseItemData> list, int type)
	{
		for (int i = 0; i < list.Count; i++)
		{
			BaseItemData baseItemData = list[i];
			if (baseItemData.type == type)
			{
				return baseItemData;
			}
		}
		return null;
	}
}
