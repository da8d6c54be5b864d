/*
 * Loads the gem store table into a static array: LoadData reads the record count from the second
 * CSV line, parses that many rows and logs any failure as a warning, leaving datas null or partly
 * filled.
 */
using System;

public class StoreGemCfgData
{

	public int m_Id;
	public int m_IconId;
	//额外赠送百分比
	public int m_Discount;
	//钻石数量
	public int m_Amount;
	//美元价格
	public string m_Price;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static StoreGemCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("StoreGemCfg");
			if (document == null || document.Length == 0)
				return;

			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new StoreGemCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(StoreGemCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (StoreGemCfgData)parsedData[i];
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	/// <summary>
	/// Looks up by array position, not by m_Id, and does no range check.
	/// </summary>
	public static StoreGemCfgData GetDataByIndex(int index)
	{
		return datas[index];
	}
}
