/*
 * Loads the tournament reward table and finds the row for a grade and rank. GetData scans
 * linearly, so row order does not matter; it returns the first match, or null when none matches.
 */
using System;

public class TnmtRewardCfgData
{

	public int m_Id;
	//锦标赛级别
	public int m_Grade;
	//名次
	public int m_Rank;
	//奖励 type_id_num__type_id_num
	public string m_Rewards;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static TnmtRewardCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("TnmtRewardCfg");
			if (document == null || document.Length == 0)
				return;

			// The second CSV line carries the record count; commas are removed before conversion.
			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new TnmtRewardCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(TnmtRewardCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (TnmtRewardCfgData)parsedData[i];
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static TnmtRewardCfgData GetData(int grade, int rank)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			// Duplicate grade and rank pairs resolve to the earliest row.
			if (datas[i].m_Grade == grade && datas[i].m_Rank == rank)
			{
				return datas[i];
			}
		}

		return null;
	}
}
