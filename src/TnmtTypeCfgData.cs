/*
 * Loads the tournament stage type table and lets server config scale two of its values. LoadData
 * copies each row's reserve time and promote rank into private origin fields, and the Update
 * methods recompute the public values from those copies. Since a reload parses fresh rows, the
 * scales must be applied again after each LoadData.
 */
using System;
using UnityEngine;

public class TnmtTypeCfgData
{

	//阶段类型 0..3
	public int m_Id;
	//最多可打洞数
	public int m_MaxHoleNum;
	//结束前保留的时间(ms)
	public long m_ReserveTime;
	/// <summary>
	/// Table value kept so repeated scaling never compounds.
	/// </summary>
	long originReserveTime;
	//晋级名次
	public int m_PromoteRank;
	int originPromoteRank;
	//有奖励的名次
	public int m_RewardRank;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static TnmtTypeCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("TnmtTypeCfg");
			if (document == null || document.Length == 0)
				return;

			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new TnmtTypeCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(TnmtTypeCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (TnmtTypeCfgData)parsedData[i];
				datas[i].originReserveTime = datas[i].m_ReserveTime;
				datas[i].originPromoteRank = datas[i].m_PromoteRank;
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static TnmtTypeCfgData GetDataById(int id)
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

	public static TnmtTypeCfgData GetData(int type)
	{
		return GetDataById(type);
	}

	//按服务器配置的比例缩放保留时间，总是从表里的值算起
	public static void UpdateReverseTimeByScale()
	{
		for (int i = 0; i < datas.Length; i++)
		{
			// With 600,000 in the table and a scale of 0.5 the result is 300,000 however often
			// this runs; the cast drops any fraction.
			datas[i].m_ReserveTime = (long)(datas[i].originReserveTime * ConfigInfo.config.TnmtConfig.ReserveTimeScale);
		}
	}

	//按服务器配置的比例缩放晋级名次
	public static void UpdatePrmtRankScale()
	{
		for (int i = 0; i < datas.Length; i++)
		{
			// Mathf.RoundToInt rounds halves to even: 5 times 0.5 gives 2, while 7 times 0.5 gives
			// 4.
			datas[i].m_PromoteRank = Mathf.RoundToInt(datas[i].originPromoteRank * ConfigInfo.config.TnmtConfig.PromoteRankScale);
		}
	}
}
