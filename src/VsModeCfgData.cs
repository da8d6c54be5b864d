using System;
using System.Collections.Generic;

public class VsModeCfgData
{

	//单人比赛的模式id
	public static int[] idvd_ids = new int[] { 0, 1, 2 };

	public int m_Id;
	//房间类型：0单人比赛，1锦标赛
	public int m_RoomType;
	//锦标赛级别
	public int m_Grade;
	public int m_IsValid;
	public int m_DesId;
	public int m_IconId;
	public int m_IconPro;
	public int m_MinWind;
	public int m_MaxWind;
	//精度减益(%)
	public int m_AccDebuff;
	//关卡id，用_分割
	public string m_Levels;
	/// <summary>
	/// This is the parsed form of m_Levels; TransformData fills it during loading.
	/// </summary>
	public BetterList<int> m_LevelIds = new BetterList<int>();
	public string m_ExLevels;
	/// <summary>
	/// This is the parsed form of m_ExLevels, filled the same way as m_LevelIds.
	/// </summary>
	public BetterList<int> m_ExLevelIds = new BetterList<int>();
	//奖杯上限 type_id_num
	public string m_TopLimit;
	/// <summary>
	/// Holds only the first item parsed from m_TopLimit.
	/// </summary>
	public BaseItemData topLimitData;
	public long m_UnlockCup;
	public long m_WinCup;
	public long m_LossCup;
	public long m_PrizeCoin;
	public long m_EntryFee;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static VsModeCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("VsModeCfg");
			if (document == null || document.Length == 0)
				return;

			// Commas are stripped so that a count cell such as "8,,," converts to 8.
			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new VsModeCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(VsModeCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (VsModeCfgData)parsedData[i];
				// The level lists are built right after each row is stored, so a row that is in
				// datas already has its parsed lists.
				TransformData(datas[i]);
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static VsModeCfgData GetDataById(int id)
	{
		int start = 0;
		// A null datas throws here. Example: with ids 1, 3, 5, 7 and id 5, index 1 (id 3) moves
		// start to 2, and then index 2 matches.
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

	static void TransformData(VsModeCfgData data)
	{
		IList<int> levels = CSVParseUtil.parseIntList(data.m_Levels);
		for (int i = 0; i < levels.Count; ++i)
		{
			data.m_LevelIds.Add(levels[i]);
		}
		IList<int> exLevels = CSVParseUtil.parseIntList(data.m_ExLevels);
		for (int i = 0; i < exLevels.Count; ++i)
		{
			data.m_ExLevelIds.Add(exLevels[i]);
		}
		// Only element 0 of the parsed item list is kept.
		data.topLimitData = CSVParseUtil.GetItemList(data.m_TopLimit)[0];
	}

	//第一个房间类型和级别都相符的模式
	public static VsModeCfgData GetData(int roomType, int grade)
	{
		// A row that matches neither room type nor grade is skipped. When no row matches, the
		// method returns null.
		for (int i = 0; i < datas.Length; ++i)
		{
			if (datas[i].m_RoomType == roomType && datas[i].m_Grade == grade)
			{
				return datas[i];
			}
		}

		return null;
	}

	public long GetUnlockCup()
	{
		return m_UnlockCup;
	}

	public long GetWinCup()
	{
		return m_WinCup;
	}

	public long GetLossCup()
	{
		return m_LossCup;
	}

	public long GetPrizeCoin()
	{
		return m_PrizeCoin;
	}

	public long GetEntryFeeCoin()
	{
		return m_EntryFee;
	}
}
