/*
 * Builds the set of honor cup configs and works out, from a player's best-history rank status, how
 * many times each cup was earned. Those counts are turned into icon sprite names, and cup ids into
 * localized texts. CheckHonorTopTip ties these together. It refills the shared static list,
 * computes each cup's count and level, and raises a tip when that level exceeds the stored tip
 * level. It then saves the record once.
 */
using com.golf.proto;
using UnityEngine;

public class HonorCupInfoUtil
{
	public static BetterList<HonorCupCfgData> allHonorCupCfgDataList = new BetterList<HonorCupCfgData>();

	/// <summary>
	/// Clears the caller's list first so repeated fills never duplicate. The order is four world
	/// cups (0–3), then four tournament cups for first argument 0. The sets for 1, 2 and 3 are
	/// added only when the matching 9-hole VsModeCfgData has m_IsValid == 1, giving 8 to 20
	/// entries.
	/// </summary>
	public static void FillHonorCupCfgDataList(BetterList<HonorCupCfgData> honorCupCfgDataList)
	{
		honorCupCfgDataList.Clear();
		VsModeCfgData data = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, 1);
		VsModeCfgData data2 = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, 2);
		VsModeCfgData data3 = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, 3);
		honorCupCfgDataList.Add(HonorCupCfgData.GetWorldData(0));
		honorCupCfgDataList.Add(HonorCupCfgData.GetWorldData(1));
		honorCupCfgDataList.Add(HonorCupCfgData.GetWorldData(2));
		honorCupCfgDataList.Add(HonorCupCfgData.GetWorldData(3));
		honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(0, 0));
		honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(0, 1));
		honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(0, 2));
		honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(0, 3));
		if (data.m_IsValid == 1)
		{
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(1, 0));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(1, 1));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(1, 2));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(1, 3));
		}
		if (data2.m_IsValid == 1)
		{
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(2, 0));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(2, 1));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(2, 2));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(2, 3));
		}
		if (data3.m_IsValid == 1)
		{
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(3, 0));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(3, 1));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(3, 2));
			honorCupCfgDataList.Add(HonorCupCfgData.GetTnmtData(3, 3));
		}
	}

	/// <summary>
	/// Comparison for an ascending sort by m_Priority. Equal priorities return 0, so their relative
	/// order depends on the sort used.
	/// </summary>
	public static int HonorCupDataCompare(HonorCupCfgData left, HonorCupCfgData right)
	{
		if (left.m_Priority < right.m_Priority)
		{
			return -1;
		}
		if (left.m_Priority > right.m_Priority)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// World cups are looked up by level alone; every other type is looked up by grade and level.
	/// </summary>
	public static int GetHonorCupCnt(CCBestHistoryRankStatus bestHistoryRankStatus, HonorCupCfgData honorCupCfgData)
	{
		if (honorCupCfgData.m_TypeId == HonorCupCfgData.type_world)
		{
			return HonorCupInfoUtil.GetWorldRankItemCnt(bestHistoryRankStatus, honorCupCfgData.m_Level);
		}
		return HonorCupInfoUtil.GetTnmtRankItemCnt(bestHistoryRankStatus, honorCupCfgData.m_GradeId, honorCupCfgData.m_Level);
	}

	/// <summary>
	/// Returns the count of the first world leaderboard item with the given level, or 0.
	/// </summary>
	public static int GetWorldRankItemCnt(CCBestHistoryRankStatus bestHistoryRankStatus, int level)
	{
		for (int i = 0; i < bestHistoryRankStatus.WorldLdbdItemsCount; i++)
		{
			if (bestHistoryRankStatus.WorldLdbdItemsList[i].Level == level)
			{
				return bestHistoryRankStatus.WorldLdbdItemsList[i].Cnt;
			}
		}
		return 0;
	}

	/// <summary>
	/// Stops at the first item with a matching level, even when that item lacks the grade. For
	/// GradeCntsList [5,2], grade 1 returns 2, while grade 2 returns 0 without checking later
	/// items.
	/// </summary>
	public static int GetTnmtRankItemCnt(CCBestHistoryRankStatus bestHistoryRankStatus, int grade, int level)
	{
		for (int i = 0; i < bestHistoryRankStatus.TnmtItemsCount; i++)
		{
			if (bestHistoryRankStatus.TnmtItemsList[i].Level == level)
			{
				if (bestHistoryRankStatus.TnmtItemsList[i].GradeCntsCount > grade)
				{
					return bestHistoryRankStatus.TnmtItemsList[i].GradeCntsList[grade];
				}
				return 0;
			}
		}
		return 0;
	}

	/// <summary>
	/// A negative level from GetLevelByTime selects the default icon. Otherwise, prefix "cup" with
	/// level 2 gives "cup_lv_2".
	/// </summary>
	public static string GetIconSpriteName(HonorCupCfgData data, int cnt)
	{
		int levelByTime = data.GetLevelByTime(cnt);
		if (levelByTime >= 0)
		{
			return string.Concat(new object[]
			{
				data.m_IconPre,
				"_lv_",
				levelByTime
			});
		}
		return data.m_IconPre + "_dft";
	}

	public static string GetHonorCupName(HonorCupCfgData data)
	{
		// The name, desc and rank desc lookups share m_DesId and differ only in key prefix.
		string key = "honor_name_" + data.m_DesId.ToString();
		return I18NUtil.GetValue(key);
	}

	public static string GetHonorCupDesc(HonorCupCfgData data)
	{
		string key = "honor_desc_" + data.m_DesId.ToString();
		return I18NUtil.GetValue(key);
	}

	public static string GetHonorRankDesc(HonorCupCfgData data)
	{
		string key = "honor_rank_desc_" + data.m_DesId.ToString();
		return I18NUtil.GetValue(key);
	}

	/// <summary>
	/// Uses the static allHonorCupCfgDataList as its working list, so any other holder of that list
	/// sees it refilled.
	/// </summary>
	public static void CheckHonorTopTip(CCBestHistoryRankStatus bestHistoryRankStatus)
	{
		HonorCupInfoUtil.FillHonorCupCfgDataList(HonorCupInfoUtil.allHonorCupCfgDataList);
		for (int i = 0; i < HonorCupInfoUtil.allHonorCupCfgDataList.size; i++)
		{
			HonorCupCfgData honorCupCfgData = HonorCupInfoUtil.allHonorCupCfgDataList[i];
			int honorCupCnt = HonorCupInfoUtil.GetHonorCupCnt(bestHistoryRankStatus, honorCupCfgData);
			int levelByTime = honorCupCfgData.GetLevelByTime(honorCupCnt);
			int honorTipLevel = GameData.Instance().honorCupRecordData.GetHonorTipLevel(honorCupCfgData.m_Id);
			// The stored level is raised before the tip is added, so a tip fires once per level
			// gain. With stored level 1 and a new level of 3, it updates to 3 and adds one tip; a
			// later level of 3 adds none.
			if (levelByTime >= 0 && levelByTime > honorTipLevel)
			{
				GameData.Instance().honorCupRecordData.UpdateHonorTipLevel(honorCupCfgData.m_Id, levelByTime);
				TopPopTipUI.AddHonorCupTip(honorCupCfgData, honorCupCnt);
			}
		}
		// Saving runs after the loop even when no tip level changed.
		GameData.Instance().honorCupRecordData.SaveWithFlush();
	}
}
