/*
 * Loads the BallSkillCfg table into a static array and looks records up by id. LoadData clears the
 * array, reads the count from the second entry, and stores each parsed row as it comes, with no
 * transform step. The three integer constants are plain named values offered to callers beside the
 * records.
 */
using UnityEngine;
using System;

public class BallSkillCfgData
{
    // Total record number
    private static int NUM = 15;

    // 技能类型
    public const int power = 0; // 力量
    public const int side_spin = 1; // 侧旋
    public const int wind_reduce = 2; // 风力减少

    // Id: 编号
    public int m_Id;
    // TypeId: 类型
    public int m_TypeId;
    // Level: 等级
    public int m_Level;
    // DesId: 说明文本编号
    public int m_DesId;
    // Value: 数值
    public int m_Value;
    // IconId: 图标id
    public int m_IconId;

    // Data array
    public static BallSkillCfgData[] datas;

    public static void Clear()
    {
        datas = null;
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear nulls datas, so the array below is always reallocated to the count given in the
        // file.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("BallSkillCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            // Commas are stripped from the count entry so that Convert.ToInt32 receives only the
            // number.
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                datas = new BallSkillCfgData[num];
                NUM = num;
            }
            BallSkillCfgData tempData = new BallSkillCfgData();

            // Rows are read from index 2 on, after the entry the count came from.
            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                datas[i] = (BallSkillCfgData)objs[i];
            }
        }
        catch (Exception e)
        {
            // Failures are logged as warnings and swallowed. datas keeps whatever rows were stored
            // before the exception.
            Debug.LogWarning(e);
        }
	}

    // Get specified data by id
    public static BallSkillCfgData GetDataById(int id)
    {
        // Binary search that needs datas sorted by ascending m_Id and a completed load. It returns
        // null if no record matches.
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
