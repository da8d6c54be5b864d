/*
 * Holds one box's config row as raw strings and turns them into item records. TransformData must
 * run first: it fills immediatelyOpenCost, priceItemData, baseItemList and showCardsList. The
 * getters then read those results. GetShowCardMinNum and GetTotalCardNum scan showCardsList, while
 * GetShowBallData and GetShowCoinNum scan baseItemList.
 */
using com.golf.proto;
using System;
using System.Collections.Generic;

public class BaseBoxData
{
	public int m_Id;

	public string m_Des;

	public int m_DesId;

	public int m_TierId;

	public int m_Quality;

	public long m_OpenTime;

	public string m_ImmediatelyOpenCost;

	public BaseItemData immediatelyOpenCost;

	public string m_Equivalent;

	public BaseItemData priceItemData;

	public string m_BaseItems;

	private List<BaseItemData> baseItemList = new List<BaseItemData>();

	public string m_CardsNum;

	public string m_CardsKindNum;

	public string m_ExCardskindProbability;

	public string m_ShowCardsNum;

	private List<BaseItemData> showCardsList;

	public int m_ModelId;

	public int m_TexId;

	public int m_IconId;

	/// <summary>
	/// Parses each "type_id_num" string into a BaseItemData. Every part must hold at least three
	/// integer fields, or int.Parse or array indexing throws partway through and leaves earlier
	/// fields already set.
	/// </summary>
	public static void TransformData(BaseBoxData boxCfgData)
	{
		string[] array = boxCfgData.m_ImmediatelyOpenCost.Split(new char[]
		{
			'_'
		});
		boxCfgData.immediatelyOpenCost = new BaseItemData();
		boxCfgData.immediatelyOpenCost.type = int.Parse(array[0]);
		boxCfgData.immediatelyOpenCost.id = int.Parse(array[1]);
		boxCfgData.immediatelyOpenCost.num = int.Parse(array[2]);
		string[] array2 = boxCfgData.m_Equivalent.Split(new char[]
		{
			'_'
		});
		boxCfgData.priceItemData = new BaseItemData();
		boxCfgData.priceItemData.type = int.Parse(array2[0]);
		boxCfgData.priceItemData.id = int.Parse(array2[1]);
		boxCfgData.priceItemData.num = int.Parse(array2[2]);
		// Clearing first keeps repeated calls from appending duplicate items.
		boxCfgData.baseItemList.Clear();
		// Entries are split on "__" and empty ones dropped, so "0_1_100__2_7_1#5" yields two
		// items: (0,1,100) and (2,7,1).
		string[] array3 = boxCfgData.m_BaseItems.Split(new string[]
		{
			"__"
		}, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < array3.Length; i++)
		{
			string[] array4 = array3[i].Split(new char[]
			{
				'_'
			});
			BaseItemData baseItemData = new BaseItemData();
			baseItemData.type = int.Parse(array4[0]);
			baseItemData.id = int.Parse(array4[1]);
			// Only the text before '#' is parsed as the count, so "1#5" gives 1.
			string text = array4[2].Split(new char[]
			{
				'#'
			})[0];
			baseItemData.num = int.Parse(text);
			boxCfgData.baseItemList.Add(baseItemData);
		}
		boxCfgData.showCardsList = CSVParseUtil.GetItemList(boxCfgData.m_ShowCardsNum);
	}

	/// <summary>
	/// Reads type-102 entries by id: id 0 is a total, id 1 is level 1, and any other id is level 2,
	/// with a later entry overwriting an earlier one. For entries of 10, 3 and 1, level 0 returns
	/// 10-(3+1)=6, level 1 returns 3 and level 2 returns 1. Any other level returns 0.
	/// </summary>
	public long GetShowCardMinNum(int cardLevel)
	{
		long num = 0L;
		long num2 = 0L;
		long num3 = 0L;
		for (int i = 0; i < this.showCardsList.Count; i++)
		{
			if (this.showCardsList[i].type == 102)
			{
				int id = this.showCardsList[i].id;
				long num4 = this.showCardsList[i].num;
				if (id == 0)
				{
					num = num4;
				}
				else if (id == 1)
				{
					num2 = num4;
				}
				else
				{
					num3 = num4;
				}
			}
		}
		if (cardLevel == 0)
		{
			return num - (num2 + num3);
		}
		if (cardLevel == 1)
		{
			return num2;
		}
		if (cardLevel == 2)
		{
			return num3;
		}
		return 0L;
	}

	/// <summary>
	/// Returns the first type-102, id-0 count, or 0 when there is none.
	/// </summary>
	public long GetTotalCardNum()
	{
		for (int i = 0; i < this.showCardsList.Count; i++)
		{
			if (this.showCardsList[i].type == 102 && this.showCardsList[i].id == 0)
			{
				return this.showCardsList[i].num;
			}
		}
		return 0L;
	}

	/// <summary>
	/// Returns the first base item of type 2, or null.
	/// </summary>
	public BaseItemData GetShowBallData()
	{
		for (int i = 0; i < this.baseItemList.Count; i++)
		{
			if (this.baseItemList[i].type == 2)
			{
				return this.baseItemList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns only the first coin entry's count, not a sum, or 0 when there is none.
	/// </summary>
	public long GetShowCoinNum()
	{
		for (int i = 0; i < this.baseItemList.Count; i++)
		{
			if (this.baseItemList[i].type == 0 && this.baseItemList[i].id == ItemId.crcy_coin)
			{
				return this.baseItemList[i].num;
			}
		}
		return 0L;
	}
}
