/*
 * Loads the tournament grade table, one row per grade with its sign-up badge, coin fee and scoring
 * factors, into a static array. LoadData must run before GetDataById, which binary-searches by
 * ascending m_Id and returns null for an unknown grade. The two instance getters return a row's
 * badge condition and coin fee.
 */
using System;

public class TnmtGradeCfgData
{

	//级别 0..3
	public int m_Id;
	//报名所需段位
	public int m_SignUpBadge;
	//报名费(金币)
	public long m_SignUpCoin;
	//荣耀积分系数
	public int m_HoleFactor;
	public int m_AlbsFactor;
	public int m_EagleFactor;
	public int m_BirdFactor;
	public int m_ParFactor;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static TnmtGradeCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("TnmtGradeCfg");
			if (document == null || document.Length == 0)
				return;

			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			// Clear has just set datas to null, so every load allocates a fresh array of count
			// slots.
			if (datas == null || count != NUM)
			{
				datas = new TnmtGradeCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(TnmtGradeCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (TnmtGradeCfgData)parsedData[i];
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static TnmtGradeCfgData GetDataById(int id)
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

	public int GetSignUpBadgeCondition()
	{
		return m_SignUpBadge;
	}

	public long GetSignUpCoin()
	{
		return m_SignUpCoin;
	}
}
