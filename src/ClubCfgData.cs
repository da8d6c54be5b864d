/*
 * Loads the ClubCfg table, unpacks each record's upgrade-cost and attribute strings into lists,
 * and groups the records by m_Type in the shared dict. Attributes are kept in two forms.
 * attributesList holds per-level float rows with the index_guide value divided by 100.
 * attriIntList holds every raw integer in one flat run, which the static GetProperty reads as
 * total_attr values per level. The same-type queries read dict, so they only work after LoadData
 * has run ProcessData over the table, and Clear empties dict so a reload does not add duplicates
 * to the groups.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class ClubCfgData
{
    // Total record number
    private static int NUM = 15;

    // 索引
    public const int index_power = 0; // 力量
    public const int index_accuracy = 1; // 精度
    public const int index_top_spin = 2; // 弧度
    public const int index_back_spin = 3; // 数量
    public const int index_curvature = 4; // 弯曲
    public const int index_guide = 5; // 导向
    public const int total_attr = 6; // 属性总数

    public const int quality_normal = 0; // 普通
    public const int quality_rare = 1; // 收声
    public const int quality_epic = 2; // 专属

    // Id: 编号
    public int m_Id;
    // Des: 简介
    public string m_Des;
    // TierId: 所属球道
    public int m_TierId;
    // Quality: 品质
    public int m_Quality;
    // Type: 种类
    public int m_Type;
    // ExType: 扩展种类
    public int m_ExType;
    // Weight1: 权重1
    public int m_Weight1;
    // Weight2: 权重2
    public int m_Weight2;
    // CanUpgrade: 可提升
    public int m_CanUpgrade;
    /// <summary>
    /// Set by TransformData from m_CanUpgrade; it is true only when that field is 1.
    /// </summary>
    public bool canUpgrade;
    // UpgradeCost: 消耗
    public string m_UpgradeCost;
    /// <summary>
    /// Holds one entry per upgrade step in file order and is built only for upgradable clubs.
    /// upgradeClubCardList grows in step with it.
    /// </summary>
    public BetterList<int> upgradeCoinList = new BetterList<int>();
    public BetterList<BaseItemData> upgradeClubCardList = new BetterList<BaseItemData>();
    // LvToplimit: 等级上限
    public int m_LvToplimit;
    // DesId: 简介文本编号
    public int m_DesId;
    // ModelId: 模型id
    public int m_ModelId;
    // TexId: 贴图id
    public int m_TexId;
    // IconId: 图标id
    public int m_IconId;
    // MinPower: 最小力量
    public float m_MinPower;
    // Angle: 角度
    public int m_Angle;
    // Attributes: 属性
    public string m_Attributes;
    /// <summary>
    /// The outer index is the level and the inner index is one of the index_ constants.
    /// </summary>
    public BetterList<BetterList<float>> attributesList = new BetterList<BetterList<float>>();
    // 服务器计算 现在在这儿按照相同的算法重新计算
    public IList<int> attriIntList = new List<int>();

    // Data array
    public static ClubCfgData[] datas;

    /// <summary>
    /// Maps m_Type to all records of that type in load order. It is shared by all instances and
    /// emptied by Clear.
    /// </summary>
    public static Dictionary<int, BetterList<ClubCfgData>> dict = new Dictionary<int, BetterList<ClubCfgData>>();

    public static void Clear()
    {
        datas = null;
        dict.Clear();
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear resets dict as well as datas, because ProcessData only appends to it.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("ClubCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                datas = new ClubCfgData[num];
                NUM = num;
            }
            ClubCfgData tempData = new ClubCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                // Each record is stored before TransformData and ProcessData run. If unpacking
                // throws, the record stays in datas but never reaches dict.
                datas[i] = (ClubCfgData)objs[i];
                TransformData(datas[i]);
                ProcessData(datas[i]);
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
	}

    private static void TransformData(ClubCfgData cfgData)
    {
        cfgData.canUpgrade = (cfgData.m_CanUpgrade == 1 ? true : false);
        if(cfgData.m_CanUpgrade == 1)
        {
            // Levels are separated by three underscores and are split first, so the two- and
            // one-underscore separators inside a level survive this split.
            string[] lvUpgradeCost = cfgData.m_UpgradeCost.Split(new string[] { "___" }, StringSplitOptions.RemoveEmptyEntries);
            for(int i = 0; i < lvUpgradeCost.Length; ++i)
            {
                // Each level reads "coin part__card part". For "1_0_500__3_12_2" the coin is 500
                // and the card item is type 3, id 12, num 2.
                string[] lvArray = lvUpgradeCost[i].Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
                string[] temp1Array = lvArray[0].Split('_');

                // Only the third field of the coin part is kept.
                cfgData.upgradeCoinList.Add(int.Parse(temp1Array[2]));

                string[] temp2Array = lvArray[1].Split('_');
                BaseItemData data = new BaseItemData();
                data.type = int.Parse(temp2Array[0]);
                data.id = int.Parse(temp2Array[1]);
                data.num = int.Parse(temp2Array[2]);
                cfgData.upgradeClubCardList.Add(data);
            }
        }

        // Attribute levels are split on "__" and values on "_".
        // "10_20_30_40_50_150__12_22_32_42_52_160" therefore yields two rows, the first being 10,
        // 20, 30, 40, 50, 1.5.
        string[] attriArrayArray = cfgData.m_Attributes.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < attriArrayArray.Length; ++i)
        {
            BetterList<float> temp = new BetterList<float>();
            string[] attriArray = attriArrayArray[i].Split('_');
            for (int j = 0; j < attriArray.Length; ++j)
            {
                float tt = float.Parse(attriArray[j]);
                // Only the value at position index_guide is scaled, which turns 150 into 1.5.
                if(j == index_guide)
                {
                    tt = tt / 100.0f;
                }
                temp.Add(tt);
            }
            cfgData.attributesList.Add(temp);
        }

        // 服务器计算 现在在这儿按照相同的算法重新计算
        cfgData.attriIntList.Clear();
        // A second pass over the same string builds the flat integer list. int.Parse throws on a
        // decimal value, and the exception jumps to the catch in LoadData.
        string[] attriArrayArray2 = cfgData.m_Attributes.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < attriArrayArray2.Length; ++i)
        {
            string[] attriArray = attriArrayArray2[i].Split('_');
            for (int j = 0; j < attriArray.Length; ++j)
            {
                int tt = int.Parse(attriArray[j]);
                cfgData.attriIntList.Add(tt);
            }
        }
    }

    private static void ProcessData(ClubCfgData cfgData)
    {
        // The first record of a type creates its list; later records of that type are appended to
        // it.
        if(dict.ContainsKey(cfgData.m_Type))
        {
            dict[cfgData.m_Type].Add(cfgData);
        }
        else
        {
            BetterList<ClubCfgData> tempList = new BetterList<ClubCfgData>();
            tempList.Add(cfgData);
            dict.Add(cfgData.m_Type, tempList);
        }
    }

    // Get specified data by id
    public static ClubCfgData GetDataById(int id)
    {
        int left = 0;
        int right = datas.Length - 1;

        while (left <= right)
        {
            int middle = left + ((right - left) >> 1);
            if (datas[middle].m_Id == id)
            {
                return datas[middle];
            }
            else if (datas[middle].m_Id > id)
            {
                right = middle - 1;
            }
            else
            {
                left = middle + 1;
            }
        }

        return null;
    }

    public float GetProperty(int propertyIndex, int level)
    {
        // There is no bounds check here, so a level or propertyIndex outside the unpacked rows
        // throws.
        return attributesList[level][propertyIndex];
    }

    public static float GetProperty(IList<int> list, int propertyIndex, int level)
    {
        // With six attributes per level, level 2 and index_guide give 2 * 6 + 5 = 17. A raw 150 at
        // that position is returned as 1.5.
        int index = level * ClubCfgData.total_attr + propertyIndex;
        // An out-of-range index, including one from a negative level, yields -1 instead of
        // throwing.
        if (index < 0 || index >= list.Count)
            return -1.0f;

        if (propertyIndex == ClubCfgData.index_guide)
        {
            return (float)list[index] / 100.0f;
        }
        else
        {
            return (float)list[index];
        }
    }

    public float GetSameTypeClubPropertyMax(int propertyIndex)
    {
        float value = float.MinValue;
        // Reads this record's own group, so once dict is filled the loop sees at least this
        // record. A record whose type is missing from dict makes this lookup throw.
        BetterList<ClubCfgData> list = dict[m_Type];
        for (int i = 0; i < list.size; ++ i)
        {
            ClubCfgData temp = list[i];
            // Each club is measured at its own top level m_LvToplimit, so every attributesList
            // must have at least m_LvToplimit + 1 rows.
            float tempV = temp.attributesList[temp.m_LvToplimit][propertyIndex];
            if(value < tempV)
            {
                value = tempV;
            }
        }
        return value;
    }

    public float GetSameTypeClubPropertyMinWithExt(int propertyIndex)
    {
        // value tracks the largest and minValue the smallest level-0 value across the group.
        float value = float.MinValue;
        float minValue = float.MaxValue;
        BetterList<ClubCfgData> list = dict[m_Type];
        for (int i = 0; i < list.size; ++i)
        {
            ClubCfgData temp = list[i];
            float tempV = temp.attributesList[0][propertyIndex];
            if (minValue > tempV)
            {
                minValue = tempV;
            }
            if (value < tempV)
            {
                value = tempV;
            }
        }

        // 向下扩展10%的差值作为min值
        minValue -= (value - minValue) * 0.1f;
        // For level-0 values 20, 40 and 60 the spread is 40, so the result is 20 - 4 = 16.
        return minValue;
    }

    public static int GetMaxIconId()
    {
        // Starts at -1, which is also the result for an empty table.
        int maxIconId = -1;

        for (int i = 0; i < datas.Length; ++i)
        {
            if(maxIconId < datas[i].m_IconId)
            {
                maxIconId = datas[i].m_IconId;
            }
        }
        return maxIconId;
    }

}
