/*
 * Loads the hair-and-hat table into the static datas array and turns each row's text columns into
 * typed values and material lists. LoadData reads the rows, and TransformData splits m_Id into
 * hairId and hatId and fills the sixteen material lists through SpltMat. The instance methods pick
 * one of the eight model or material columns by an index from 0 to 7. The static lookups scan
 * datas in row order and return the first match. A hatId of -1 marks a row with no hat, which
 * GetData_NoHat and GetDefault_NoHat look for, and every lookup needs LoadData to have run first.
 */
using System;
using System.Collections.Generic;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class HairHatResCfgData
{
	//发型_帽子
	public int m_Count;
	//序列
	public string m_Id;
	//模型0
	public string m_ModelId0 = string.Empty;

	//模型1
	public string m_ModelId1 = string.Empty;

	//模型2
	public string m_ModelId2 = string.Empty;

	//模型3
	public string m_ModelId3 = string.Empty;

	//模型4
	public string m_ModelId4 = string.Empty;

	//模型5
	public string m_ModelId5 = string.Empty;

	//模型6
	public string m_ModelId6 = string.Empty;

	//模型7
	public string m_ModelId7 = string.Empty;

	//材质0
	public string m_MatIds0 = string.Empty;

	/// <summary>
	/// Filled by SpltMat with the first group of m_MatIds0 (the text before "____"); id0_matListTwo
	/// takes the second group.
	/// </summary>
	public List<string> id0_matList = new List<string>();
	public List<string> id0_matListTwo = new List<string>();

	//材质1
	public string m_MatIds1 = string.Empty;

	public List<string> id1_matList = new List<string>();
	public List<string> id1_matListTwo = new List<string>();

	//材质2
	public string m_MatIds2 = string.Empty;

	public List<string> id2_matList = new List<string>();
	public List<string> id2_matListTwo = new List<string>();

	//材质3
	public string m_MatIds3 = string.Empty;

	public List<string> id3_matList = new List<string>();
	public List<string> id3_matListTwo = new List<string>();

	//材质4
	public string m_MatIds4 = string.Empty;

	public List<string> id4_matList = new List<string>();
	public List<string> id4_matListTwo = new List<string>();

	//材质5
	public string m_MatIds5 = string.Empty;

	public List<string> id5_matList = new List<string>();
	public List<string> id5_matListTwo = new List<string>();

	//材质6
	public string m_MatIds6 = string.Empty;

	public List<string> id6_matList = new List<string>();
	public List<string> id6_matListTwo = new List<string>();

	//材质7
	public string m_MatIds7 = string.Empty;

	public List<string> id7_matList = new List<string>();
	public List<string> id7_matListTwo = new List<string>();

	/// <summary>
	/// Set from m_Id by TransformData rather than read from its own column.
	/// </summary>
	public int hairId;
	public int hatId;
	//表格记录数目
	private static int NUM;
	//所有表格数据
	public static HairHatResCfgData [] datas;


	public static void Clear()
	{
	    datas = null;
	}



    public static void LoadData()
    {
		//Clear previous data.
		Clear();
		
        try
        {
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("HairHatResCfg");
			if (document == null || document.Length == 0)
				return;

            // Row 1 holds the record count, written with commas that are removed so it converts as
            // a plain integer.
            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			// Because Clear ran first, datas is null here, so a new array of count entries is made
			// and NUM follows count.
			if (datas == null || count != NUM)
			{
				datas = new HairHatResCfgData[count];
				NUM = count;
			}

			// Rows from index 2 onward are parsed into instances, count of them.
			object[] parsedData = ParseData.ParseObjects(new HairHatResCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (HairHatResCfgData)parsedData[i];

				// Each row is transformed as soon as it is stored. An exception on any row ends
				// the loop and is logged below, and the slots after it stay null.
				TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	static string[] splitFlag4 = { "____" };
	static string[] splitFlag3 = { "___" };

	public static void TransformData(HairHatResCfgData cfgData)
	{
		// m_Id holds the hair and hat ids joined by '_': "12_-1" gives hairId 12 and hatId -1, the
		// no-hat case.
		string[] splitStr = cfgData.m_Id.Split('_');
		cfgData.hairId = int.Parse(splitStr[0]);
		cfgData.hatId = int.Parse(splitStr[1]);

		// Column n of the material text always pairs with the idn lists, so index 3 reads
		// m_MatIds3 into id3_matList and id3_matListTwo.
		SpltMat(cfgData.id0_matList, cfgData.id0_matListTwo, cfgData.m_MatIds0);
		SpltMat(cfgData.id1_matList, cfgData.id1_matListTwo, cfgData.m_MatIds1);
		SpltMat(cfgData.id2_matList, cfgData.id2_matListTwo, cfgData.m_MatIds2);
		SpltMat(cfgData.id3_matList, cfgData.id3_matListTwo, cfgData.m_MatIds3);
		SpltMat(cfgData.id4_matList, cfgData.id4_matListTwo, cfgData.m_MatIds4);
		SpltMat(cfgData.id5_matList, cfgData.id5_matListTwo, cfgData.m_MatIds5);
		SpltMat(cfgData.id6_matList, cfgData.id6_matListTwo, cfgData.m_MatIds6);
		SpltMat(cfgData.id7_matList, cfgData.id7_matListTwo, cfgData.m_MatIds7);
	}

	/// <summary>
	/// Splits a material string into groups on "____", then splits each group into names on "___",
	/// dropping empty pieces at both levels. "a___b____c" gives firstList [a, b] and secondList
	/// [c], while "a___b" gives [a, b] and clears secondList. An empty string, or one with three or
	/// more groups, leaves both lists as they were.
	/// </summary>
	static void SpltMat(List<string> firstList, List<string> secondList, string matStr)
	{
		string[] splitStrArr = matStr.Split(splitFlag4, StringSplitOptions.RemoveEmptyEntries);
		if (splitStrArr.Length == 1)
		{
			string[] spltArr = splitStrArr[0].Split(splitFlag3, StringSplitOptions.RemoveEmptyEntries);
			firstList.Clear();
			firstList.AddRange(spltArr);
			secondList.Clear();
		}
		else if (splitStrArr.Length == 2)
		{
			string[] spltArr = splitStrArr[0].Split(splitFlag3, StringSplitOptions.RemoveEmptyEntries);
			firstList.Clear();
			firstList.AddRange(spltArr);

			string[] spltArr2 = splitStrArr[1].Split(splitFlag3, StringSplitOptions.RemoveEmptyEntries);
			secondList.Clear();
			secondList.AddRange(spltArr2);
		}
	}

	//多列列表属性解析器.

	//设置第一渲染组
	public void SetFirstRenderMaterialValue(int validId, List<string> targetList)
	{
		// The target is cleared first, so an index outside 0 to 7 returns it empty rather than
		// holding stale entries.
		targetList.Clear();

		List<string> sourceValList = null;
		switch (validId)
		{
			case 0:
				sourceValList = id0_matList;
				break;

			case 1:
				sourceValList = id1_matList;
				break;

			case 2:
				sourceValList = id2_matList;
				break;

			case 3:
				sourceValList = id3_matList;
				break;

			case 4:
				sourceValList = id4_matList;
				break;

			case 5:
				sourceValList = id5_matList;
				break;

			case 6:
				sourceValList = id6_matList;
				break;

			case 7:
				sourceValList = id7_matList;
				break;
		}

		if (sourceValList != null)
		{
			targetList.AddRange(sourceValList);
		}
	}

	//设置第二渲染组
	public void SetSecondRenderMaterialValue(int validId, List<string> targetList)
	{
		// Works like the first group, but copies from the matListTwo lists.
		targetList.Clear();

		List<string> sourceValList = null;
		switch (validId)
		{
			case 0:
				sourceValList = id0_matListTwo;
				break;

			case 1:
				sourceValList = id1_matListTwo;
				break;

			case 2:
				sourceValList = id2_matListTwo;
				break;

			case 3:
				sourceValList = id3_matListTwo;
				break;

			case 4:
				sourceValList = id4_matListTwo;
				break;

			case 5:
				sourceValList = id5_matListTwo;
				break;

			case 6:
				sourceValList = id6_matListTwo;
				break;

			case 7:
				sourceValList = id7_matListTwo;
				break;
		}

		if (sourceValList != null)
		{
			targetList.AddRange(sourceValList);
		}
	}

	//单列列表属性的解析器.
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

			// Any index outside 0 to 7 yields an empty string, which IsModelRsValueValid then
			// rejects.
			default:
				return string.Empty;
		}
	}

	bool IsModelRsValueValid(string modelValue)
	{
		// A column counts as usable only when its value begins with "player_"; an empty or other
		// value means the row does not apply to that model.
		if (modelValue.StartsWith("player_"))
		{
			return true;
		}

		return false;
	}

	//传入性别ID, 判断改发型帽子是否适用.
	public bool IsSuitForModelId(int modelId)
	{
		string modelValue = GetModelRsValue(modelId);
		return IsModelRsValueValid(modelValue);
	}
	//单个属性适用性， 根据发型ID传递参数.
	public static HairHatResCfgData GetData(int targetHairId, int targetHatId)
	{
		// Linear scan: the first row with both ids equal wins, and null means no row has that
		// pair.
		for (int i = 0; i < datas.Length; ++i)
		{
			HairHatResCfgData itemData = datas[i];
			if (itemData.hairId == targetHairId
				&& itemData.hatId == targetHatId)
			{
				return itemData;
			}
		}

		return null;
	}

	//单个属性适用性， 根据发型ID传递参数.
	public static HairHatResCfgData GetData_NoHat(int targetHairId)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			HairHatResCfgData itemData = datas[i];
			if (itemData.hairId == targetHairId
				&& itemData.hatId == -1)
			{
				return itemData;
			}
		}

		return null;
	}

	//单个属性适用性， 根据发型ID传递参数.
	public static bool IsHairSuit(int hairId, int headModelId)
	{
		// True if any row with this hair has a "player_" value in the headModelId column, whatever
		// its hat.
		for (int i = 0; i < datas.Length; ++i)
		{
			HairHatResCfgData itemData = datas[i];
			if (itemData.hairId == hairId
				&& itemData.IsSuitForModelId(headModelId))
			{
				return true;
			}
		}

		return false;
	}

	//单个属性适用性， 根据发型ID传递参数.
	public static bool IsHatSuit(int hatId, int headModelId)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			HairHatResCfgData itemData = datas[i];
			if (itemData.hatId == hatId
				&& itemData.IsSuitForModelId(headModelId))
			{
				return true;
			}
		}

		return false;
	}

	//匹配性别动态的默认裸头数据.
	public static HairHatResCfgData GetDefault_NoHat(int headModelId)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			HairHatResCfgData itemData = datas[i];
			// Rows are tried in table order. The first hatless row that suits the head model and
			// whose hair entry in NewSuitPartsCfgData has m_Own equal to 1 is returned.
			if (itemData.hatId == -1
				&& itemData.IsSuitForModelId(headModelId)
				&& NewSuitPartsCfgData.GetData((int)BasicPartsTypeEnum.HAIR, itemData.hairId).m_Own == 1)
			{
				return itemData;
			}
		}

		return null;
	}
}
