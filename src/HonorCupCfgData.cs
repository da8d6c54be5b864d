/*
 * Holds honor cup rows, each with a type (world or tournament), a level, and the counts that
 * unlock its levels. LoadData fills datas, and TransformData parses m_LvCnt into unlockLevelList.
 * GetWorldData and GetTnmtData then find rows by type and level, adding grade for tournaments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HonorCupCfgData
{
	public const int type_world = 0;
	public const int type_tnmt = 1;

	public int m_Id;

	public string m_IconPre;

	public string m_RankRange;

	public int m_TypeId;

	public int m_Level;

	public int m_GradeId;

	public string m_LvCnt;
	public IList<int> unlockLevelList;

	public int m_Priority;

	public int m_DesId;

	public static HonorCupCfgData[] datas;

	public static int NUM = 20;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("HonorCupCfg");
			if (document == null || document.Length == 0)
				return;

			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new HonorCupCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new HonorCupCfgData().GetType(), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (HonorCupCfgData)parsedData[i];

				TransformData(datas[i]);
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static void TransformData(HonorCupCfgData honorCupCfgData)
	{
		// The count thresholds used by GetLevelByTime come only from this list.
		honorCupCfgData.unlockLevelList = CSVParseUtil.parseIntList(honorCupCfgData.m_LvCnt);
	}

	/// <summary>
	/// 根据次数得到等级id， 得不到返回-1
	/// </summary>
	/// <param name="times"></param>
	/// <returns></returns>
	public int GetLevelByTime(int times)
	{
		// Scans from the end, so the highest index whose threshold is reached wins. With [1, 5,
		// 10] and 7 times, index 2 fails and 1 is returned; 0 times gives -1.
		for (int i = unlockLevelList.Count - 1; i >= 0; i--)
		{
			if (times >= unlockLevelList[i])
			{
				return i;
			}
		}
		return -1;
	}

	public static HonorCupCfgData GetWorldData(int level)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			if (datas[i].m_TypeId == type_world && datas[i].m_Level == level)
			{
				return datas[i];
			}
		}

		return null;
	}

	public static HonorCupCfgData GetTnmtData(int grade, int level)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			// Tournament rows must match grade and level together, and the first such row in table
			// order is returned.
			if (datas[i].m_TypeId == type_tnmt
				&& datas[i].m_GradeId == grade
				&& datas[i].m_Level == level)
			{
				return datas[i];
			}
		}

		return null;
	}
}
