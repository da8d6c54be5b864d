/*
 * Loads the daily special random item table into a static array and looks rows up by id. LoadData
 * reads the CSV, takes the record count from its second line, parses rows from index 2 on, and
 * turns each row's goods and price strings into item data. GetDataById binary-searches the loaded
 * array, so it needs LoadData to have run and rows sorted by ascending m_Id.
 */
using System;

public class StoreDailySpecialRandomItemCfgData
{

	public int m_Id;
	//商品 type_id_num
	public string m_Goods;
	public BaseItemData goodsItem;
	//价格 type_id_num
	public string m_Price;
	public BaseItemData priceItemData;
	//数量范围
	public int m_Min;
	public int m_Max;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static StoreDailySpecialRandomItemCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("StoreDailySpecialRandomItemCfg");
			if (document == null || document.Length == 0)
				return;

			// Commas are stripped so a count written as "1,024" converts to 1024.
			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new StoreDailySpecialRandomItemCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(StoreDailySpecialRandomItemCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (StoreDailySpecialRandomItemCfgData)parsedData[i];
				// Only the first item parsed from each string is kept.
				datas[i].goodsItem = CSVParseUtil.GetItemList(datas[i].m_Goods)[0];
				datas[i].priceItemData = CSVParseUtil.GetItemList(datas[i].m_Price)[0];
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static StoreDailySpecialRandomItemCfgData GetDataById(int id)
	{
		int start = 0;
		int end = datas.Length - 1;
		while (start <= end)
		{
			int index = start + ((end - start) >> 1);
			if (datas[index].m_Id == id)
			{
				return datas[index];
			}
			else if (datas[index].m_Id > id)
			{
				end = index - 1;
			}
			else
			{
				start = index + 1;
			}
		}

		return null;
	}
}
