/*
 * Holds one row of the suit-parts table and a static table of all rows loaded from the
 * "NewSuitPartsCfg" CSV. LoadData parses the rows. TransformData then splits each row's eight
 * material strings into first and second lists, and ProcessMaxIconId finds the highest icon id for
 * each part type; both read fields that parsing fills in. Each row has eight model slots (0 to 7),
 * each paired with one material string, and a slot counts as usable when its model string starts
 * with "player_". The lookups read the shared static datas array, so they need LoadData to have
 * filled it first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NewSuitPartsCfgData
{
	public const int sex_none = 0;
	public const int sex_man = 1;
	public const int sex_woman = 2;

	public int m_Count;
	public int m_Type;
	public int m_Id;
	public string m_Des;
	public int m_DesId;
	public string m_Equivalent;
	public int m_IconId;
	public int m_SexIconId;
	public int m_Own;

	public string m_ModelId0 = string.Empty;
	public string m_ModelId1 = string.Empty;
	public string m_ModelId2 = string.Empty;
	public string m_ModelId3 = string.Empty;
	public string m_ModelId4 = string.Empty;
	public string m_ModelId5 = string.Empty;
	public string m_ModelId6 = string.Empty;
	public string m_ModelId7 = string.Empty;

    public string m_MatIds0 = string.Empty;
    public List<string> id0_matList = new List<string>();
	public List<string> id0_matListTwo = new List<string>();

    public string m_MatIds1 = string.Empty;
    public List<string> id1_matList = new List<string>();
	public List<string> id1_matListTwo = new List<string>();

    public string m_MatIds2 = string.Empty;
    public List<string> id2_matList = new List<string>();
	public List<string> id2_matListTwo = new List<string>();

    public string m_MatIds3 = string.Empty;
    public List<string> id3_matList = new List<string>();
	public List<string> id3_matListTwo = new List<string>();

    public string m_MatIds4 = string.Empty;
    public List<string> id4_matList = new List<string>();
	public List<string> id4_matListTwo = new List<string>();

    public string m_MatIds5 = string.Empty;
    public List<string> id5_matList = new List<string>();
	public List<string> id5_matListTwo = new List<string>();

    public string m_MatIds6 = string.Empty;
    public List<string> id6_matList = new List<string>();
	public List<string> id6_matListTwo = new List<string>();

    public string m_MatIds7 = string.Empty;
    public List<string> id7_matList = new List<string>();
	public List<string> id7_matListTwo = new List<string>();

	/// <summary>
	/// Shared table of every parsed row in file order. It is null after Clear, and it stays null if
	/// loading returns early or throws before allocation.
	/// </summary>
	public static NewSuitPartsCfgData[] datas;

	/// <summary>
	/// Per-type maxima filled by ProcessMaxIconId. A type with no rows keeps -1.
	/// </summary>
	public static int headMaxIconId;
	public static int topMaxIconId;
	public static int pantsMaxIconId;
	public static int hatMaxIconId;
	public static int hairMaxIconId;
	public static int glassesMaxIconId;
	public static int socksMaxIconId;
	public static int shoesMaxIconId;

	/// <summary>
	/// Row count from the last load; LoadData overwrites it with the count read from the file.
	/// </summary>
	private static int NUM = 15;

	/// <summary>
	/// The four-underscore separator splits a material string into at most two groups, and the
	/// three-underscore separator splits each group into single entries.
	/// </summary>
	private static string[] splitFlag4 = { "____" };
	private static string[] splitFlag3 = { "___" };

	public static void Clear()
	{
		datas = null;
	}

    public static void LoadData()
    {
        // Dropping the old table first means a failed or empty read leaves datas null rather than
        // holding stale rows.
        Clear();

        try
        {
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("NewSuitPartsCfg");
            if (txtLines == null || txtLines.Length == 0)
            {
                return;
            }

            // Row 1 of the file holds the row count, and its commas are stripped so that
            // Convert.ToInt32 can read it. A file with only one line throws here, and the catch
            // below logs it.
            txtLines[1] = txtLines[1].Replace(",", string.Empty);
            int count = System.Convert.ToInt32(txtLines[1]);
            // Because Clear has just nulled datas, a fresh array sized to the file's count is
            // allocated on this path.
            if(datas == null || count != NUM)
            {
                datas = new NewSuitPartsCfgData[count];
                NUM = count;
            }

            NewSuitPartsCfgData mould = new NewSuitPartsCfgData();
            // Data rows start at line index 2, and `count` rows are parsed into objects of this
            // class's type.
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (NewSuitPartsCfgData)os[i];
                // Each row's material lists are built as soon as it is stored.
                TransformData(datas[i]);
            }

            // This runs only after every row is stored, because it scans the whole datas array.
            ProcessMaxIconId();

        }
        catch (Exception e)
        {
            // Any parse or conversion error ends the load here, leaving the rows stored so far and
            // skipping ProcessMaxIconId.
            Debug.LogWarning(e);
        }
    }

    /// <summary>
    /// Linear scan that returns the first row matching both type and id, or null if none matches.
    /// </summary>
    public static NewSuitPartsCfgData GetData(int type, int id)
	{
		for (int i = 0; i < datas.Length; i++)
		{
			NewSuitPartsCfgData data = datas[i];
			if (data.m_Type == type && data.m_Id == id)
			{
				return data;
			}
		}

		return null;
	}

	/// <summary>
	/// Returns the lowest slot index (0 to 7) whose model string starts with "player_", or -1 when
	/// no slot qualifies. For example, an empty slot 0 and "player_x" in slot 1 give 1.
	/// </summary>
	public int GetValidModelId()
	{
		if (IsModelRsValueValid(m_ModelId0))
		{
			return 0;
		}
		else if (IsModelRsValueValid(m_ModelId1))
		{
			return 1;
		}
		else if (IsModelRsValueValid(m_ModelId2))
		{
			return 2;
		}
		else if (IsModelRsValueValid(m_ModelId3))
		{
			return 3;
		}
		else if (IsModelRsValueValid(m_ModelId4))
		{
			return 4;
		}
		else if (IsModelRsValueValid(m_ModelId5))
		{
			return 5;
		}
		else if (IsModelRsValueValid(m_ModelId6))
		{
			return 6;
		}
		else if (IsModelRsValueValid(m_ModelId7))
		{
			return 7;
		}

		return -1;
	}

	private bool IsModelRsValueValid(string modelValue)
	{
		if (modelValue.StartsWith("player_"))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// An index outside 0 to 7 maps to an empty string, so it yields false.
	/// </summary>
	public bool IsSuitForModelId(int modelId)
	{
		string modelValue = GetModelRsValue(modelId);
		if (IsModelRsValueValid(modelValue))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Maps a slot index to its model field; an index outside 0 to 7 returns string.Empty.
	/// </summary>
	public string GetModelRsValue(int validModelId)
	{
		switch (validModelId)
		{
			case 0:
				return m_ModelId0;
			case 1:
				return m_ModelId1;
			case 2:
				return m_ModelId2;
			case 3:
				return m_ModelId3;
			case 4:
				return m_ModelId4;
			case 5:
				return m_ModelId5;
			case 6:
				return m_ModelId6;
			case 7:
				return m_ModelId7;
		}

		return string.Empty;
	}

	public void SetFirstRenderMaterialValue(int validId, List<string> targetList)
	{
		// The target is cleared before copying, so an unknown index leaves it empty. The entries
		// are copied in, so the caller's list does not share storage with this row's list.
		targetList.Clear();
		List<string> mats = null;

		switch (validId)
		{
			case 0:
				mats = id0_matList;
				break;
			case 1:
				mats = id1_matList;
				break;
			case 2:
				mats = id2_matList;
				break;
			case 3:
				mats = id3_matList;
				break;
			case 4:
				mats = id4_matList;
				break;
			case 5:
				mats = id5_matList;
				break;
			case 6:
				mats = id6_matList;
				break;
			case 7:
				mats = id7_matList;
				break;
		}

		if (null != mats)
		{
			targetList.AddRange(mats);
		}
	}

	public void SetSecondRenderMaterialValue(int validId, List<string> targetList)
	{
		// This is the same contract as the first-material variant, but it reads the second group
		// that SpltMat filled.
		targetList.Clear();
		List<string> mats = null;

		switch (validId)
		{
			case 0:
				mats = id0_matListTwo;
				break;
			case 1:
				mats = id1_matListTwo;
				break;
			case 2:
				mats = id2_matListTwo;
				break;
			case 3:
				mats = id3_matListTwo;
				break;
			case 4:
				mats = id4_matListTwo;
				break;
			case 5:
				mats = id5_matListTwo;
				break;
			case 6:
				mats = id6_matListTwo;
				break;
			case 7:
				mats = id7_matListTwo;
				break;
		}

		if (null != mats)
		{
			targetList.AddRange(mats);
		}
	}

	public static int GetCount()
	{
		return datas.Length;
	}

	/// <summary>
	/// No bounds check is made; the index must be in the range 0 to GetCount()-1.
	/// </summary>
	public static NewSuitPartsCfgData GetCfgData(int index)
	{
		return datas[index];
	}

	/// <summary>
	/// Splits each of the eight material strings into that slot's first and second lists.
	/// </summary>
	public static void TransformData(NewSuitPartsCfgData cfgData)
	{
		SpltMat(cfgData.id0_matList, cfgData.id0_matListTwo, cfgData.m_MatIds0);
		SpltMat(cfgData.id1_matList, cfgData.id1_matListTwo, cfgData.m_MatIds1);
		SpltMat(cfgData.id2_matList, cfgData.id2_matListTwo, cfgData.m_MatIds2);
		SpltMat(cfgData.id3_matList, cfgData.id3_matListTwo, cfgData.m_MatIds3);
		SpltMat(cfgData.id4_matList, cfgData.id4_matListTwo, cfgData.m_MatIds4);
		SpltMat(cfgData.id5_matList, cfgData.id5_matListTwo, cfgData.m_MatIds5);
		SpltMat(cfgData.id6_matList, cfgData.id6_matListTwo, cfgData.m_MatIds6);
		SpltMat(cfgData.id7_matList, cfgData.id7_matListTwo, cfgData.m_MatIds7);
	}

	private static void SpltMat(List<string> firstList, List<string> secondList, string matStr)
	{
		// Example: "a___b____c" splits into the groups "a___b" and "c", giving a first list of a
		// and b and a second list of c. A string with no groups or more than two groups leaves
		// both lists as they were.
		string[] twoMats = matStr.Split(splitFlag4, System.StringSplitOptions.RemoveEmptyEntries);
		if (twoMats.Length == 1)
		{
			string[] firstMats = twoMats[0].Split(splitFlag3, System.StringSplitOptions.RemoveEmptyEntries);
			firstList.Clear();
			firstList.AddRange(firstMats);
			// With a single group, the second list is emptied, so a later call without a second
			// group does not keep old entries.
			secondList.Clear();
		}
		else if (twoMats.Length == 2)
		{
			string[] firstMats = twoMats[0].Split(splitFlag3, System.StringSplitOptions.RemoveEmptyEntries);
			firstList.Clear();
			firstList.AddRange(firstMats);

			string[] secondMats = twoMats[1].Split(splitFlag3, System.StringSplitOptions.RemoveEmptyEntries);
			secondList.Clear();
			secondList.AddRange(secondMats);
		}
	}

	public static void ProcessMaxIconId()
	{
		// Every maximum is reset to -1 first, so repeated calls do not carry over values from an
		// earlier table.
		headMaxIconId = -1;
		topMaxIconId = -1;
		pantsMaxIconId = -1;
		hatMaxIconId = -1;
		hairMaxIconId = -1;
		glassesMaxIconId = -1;
		socksMaxIconId = -1;
		shoesMaxIconId = -1;

		for (int i = 0; i < datas.Length; i++)
		{
			NewSuitPartsCfgData data = datas[i];
			int iconId = data.m_IconId;
			// Rows whose m_Type matches none of the eight listed part types are ignored. For
			// example, two HAT rows with icon ids 4 and 9 leave hatMaxIconId at 9.
			switch (data.m_Type)
			{
				case (int)BasicPartsTypeEnum.HEAD:
					if (headMaxIconId < iconId)
					{
						headMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.TOP:
					if (topMaxIconId < iconId)
					{
						topMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.PANTS:
					if (pantsMaxIconId < iconId)
					{
						pantsMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.HAT:
					if (hatMaxIconId < iconId)
					{
						hatMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.HAIR:
					if (hairMaxIconId < iconId)
					{
						hairMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.GLASSES:
					if (glassesMaxIconId < iconId)
					{
						glassesMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.SOCKS:
					if (socksMaxIconId < iconId)
					{
						socksMaxIconId = iconId;
					}
					break;
				case (int)BasicPartsTypeEnum.SHOES:
					if (shoesMaxIconId < iconId)
					{
						shoesMaxIconId = iconId;
					}
					break;
			}
		}
	}

	/// <summary>
	/// Returns the first row in array order that has the given type, has a "player_" model string
	/// in slot headModeId, and has m_Own equal to 1. Otherwise it returns null.
	/// </summary>
	public static NewSuitPartsCfgData GetDefaultPartCfgData(int headModeId, int type)
	{
		for (int i = 0; i < datas.Length; i++)
		{
			NewSuitPartsCfgData data = datas[i];
			if (data.m_Type == type && data.IsSuitForModelId(headModeId) && data.m_Own == 1)
			{
				return data;
			}
		}

		return null;
	}

	/// <summary>
	/// Orders rows by ascending m_Id, returning -1, 0 or 1 without using subtraction, so it suits a
	/// Comparison&lt;T&gt; sort.
	/// </summary>
	public static int CompareFunc(NewSuitPartsCfgData left, NewSuitPartsCfgData right)
	{
		if (left.m_Id < right.m_Id)
		{
			return -1;
		}
		else if (left.m_Id > right.m_Id)
		{
			return 1;
		}

		return 0;
	}

}
