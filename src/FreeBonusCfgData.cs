/*
 * Loads the FreeBonusCfg table, turns each record's m_Rewards into an item list, and looks records
 * up by id. The static id arrays and constants give callers fixed record ids. Clear is empty, so
 * datas survives between loads. A reload whose count equals NUM overwrites the existing array in
 * place, while a different count allocates a new one.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class FreeBonusCfgData
{

    // Total record number
    private static int NUM = 15;

    // 每日奖励
    public static int[] dayly_bonus_ids = new int[] { 0, 1, 2, 3, 4, 5, 6 };
    // 视频id
    public static int[] video_ids = new int[] { 200, 201, 202, 203 };
    public const int free_coin_id = 100;
    public const int bind_fb_id = 300;

    // Count: 数量
    public int m_Count;
    // Id: 编号
    public int m_Id;
    // Type: 类型
    public int m_Type;
    // Rewards: 奖励
    public string m_Rewards;
    /// <summary>
    /// Set by TransformData from m_Rewards through CSVParseUtil.GetItemList.
    /// </summary>
    public IList<BaseItemData> rewardsDataList;
    // CD: 单次时长(s)
    public long m_CD;
    // ResetCD: 重置时间(h)
    public long m_ResetCD;

    // Data array
    public static FreeBonusCfgData[] datas;

    public static void Clear()
    {

    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear does nothing here, so the array from an earlier load is still present.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("FreeBonusCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            // On the first load datas is null and gets allocated. Later loads reuse it when the
            // count is unchanged.
            if (datas == null || num != NUM)
            {
                datas = new FreeBonusCfgData[num];
                NUM = num;
            }
            FreeBonusCfgData tempData = new FreeBonusCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                // Each record is stored before TransformData runs, so a failing reward string
                // leaves that record's rewardsDataList unset.
                datas[i] = (FreeBonusCfgData)objs[i];
                TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            // Failures are only logged. On a reused array, slots after the failing row still hold
            // records from the previous load.
            Debug.LogWarning(e);
        }
	}

    public static void TransformData(FreeBonusCfgData data)
    {
        data.rewardsDataList = CSVParseUtil.GetItemList(data.m_Rewards);
    }


    // Get specified data by id
    public static FreeBonusCfgData GetDataById(int id)
    {
        // Binary search that needs ascending m_Id and returns null when nothing matches. For
        // example, ids 0 to 6 searched for 100 end with left past right.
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
}
