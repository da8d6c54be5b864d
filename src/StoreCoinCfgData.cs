/*
 * Loads the coin shop table from the external StoreCoinCfg CSV into the static datas array. Row 1
 * holds the record count and records start at row 2. After parsing, the first item of m_Coin and
 * of m_Price gives coinAmount and price. Any exception is logged as a warning and ends the load.
 */
using System;

public class StoreCoinCfgData
{

	public int m_Id;
	public int m_IconId;
	//额外赠送百分比
	public int m_Discount;
	//得到的金币 type_id_num
	public string m_Coin;
	public int coinAmount;
	//价格 type_id_num
	public string m_Price;
	public int price;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static StoreCoinCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("StoreCoinCfg");
			if (document == null || document.Length == 0)
				return;

			// Removing commas turns a count row such as "12,,," into "12" before it is converted.
			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			// Clear has just set datas to null, so each load allocates a new array of count
			// entries.
			if (datas == null || count != NUM)
			{
				datas = new StoreCoinCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(StoreCoinCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (StoreCoinCfgData)parsedData[i];
				// Only the num of the first parsed item is kept, for both the coin amount and the
				// price.
				datas[i].coinAmount = CSVParseUtil.GetItemList(datas[i].m_Coin)[0].num;
				datas[i].price = CSVParseUtil.GetItemList(datas[i].m_Price)[0].num;
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static StoreCoinCfgData GetDataByIndex(int index)
	{
		return datas[index];
	}
}
