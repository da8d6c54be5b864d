/*
 * Loads the AchCfg table into a static array of records, one per row, and serves lookups by id.
 * LoadData reads the split file and takes the record count from the second entry. It parses the
 * rows after that entry, then runs TransformData on each record to unpack the reward string and
 * ProcessData to count valid records. Clear resets both the array and the tally, because
 * ProcessData only ever adds to totalValidNum. GetDataById assumes the rows arrive sorted by
 * ascending m_Id.
 */
using UnityEngine;
using System;

public class AchCfgData
{
    // Total record number
    private static int NUM = 90;

    // Count: count
    public int m_Count;
    // Id: id
    public int m_Id;
    // Vistit Name: vistit_name
    public string m_VistitName;
    // Name: name
    public string m_Name;
    // Des: des
    public string m_Des;
    // NextId: nextid
    public int m_NextId;
    // PreId: preid
    public int m_PreId;
    // Target: target
    public long m_Target;
    // Rewards: rewards
    public string m_Rewards;
    /// <summary>
    /// Filled by TransformData from m_Rewards. It keeps its default values if that step throws.
    /// </summary>
    public BaseItemData rewardItemData = new BaseItemData();
    // DifcltLv: difcltlv
    public int m_DifcltLv;
    // Valid: valid
    public int m_Valid;
    // Show: show
    public int m_Show;

    // DesId: desid
    public int m_DesId;

    // Data array
    public static AchCfgData[] datas;

    public static void Clear()
    {
        datas = null;
        totalValidNum = 0;
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear runs first so a reload starts from a null array and a zero tally. Without it, a
        // second load would count every valid row twice.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("AchCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            // The second entry holds the record count. Commas are stripped before conversion, so a
            // value such as "90," becomes 90.
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                // Clear has just nulled datas, so this branch always allocates a fresh array of
                // num slots and records the new count in NUM.
                datas = new AchCfgData[num];
                NUM = num;
            }
            AchCfgData tempData = new AchCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                datas[i] = (AchCfgData)objs[i];
                TransformData(datas[i]);
                ProcessData(datas[i]);
            }
        }
        catch (Exception e)
        {
            // Any parse or conversion failure ends the load here with a warning. Records stored
            // before the failure stay in datas.
            Debug.LogWarning(e);
        }
	}

    public static void TransformData(AchCfgData achCfgData)
    {
        // m_Rewards is three underscore-separated integers, so "2_1001_5" gives type 2, id 1001
        // and num 5. Fewer than three parts or a non-number throws into the catch in LoadData.
        string[] strArray = achCfgData.m_Rewards.Split('_');
        achCfgData.rewardItemData.type = int.Parse(strArray[0]);
        achCfgData.rewardItemData.id = int.Parse(strArray[1]);
        achCfgData.rewardItemData.num = int.Parse(strArray[2]);
    }

    private static int totalValidNum = 0;
    public static void ProcessData(AchCfgData achCfgData)
    {
        // Only rows whose m_Valid is exactly 1 are counted; any other value is ignored.
        if (achCfgData.m_Valid == 1)
            totalValidNum++;
    }

    // Get specified data by id
    public static AchCfgData GetDataById(int id)
    {
        // Binary search over datas, which must be sorted by ascending m_Id. For ids 1, 3, 5, 7 and
        // a search for 5, middle 1 (id 3) moves left to 2, and middle 2 then matches. Returns null
        // when the id is absent.
        int left = 0;
        int right = datas.Length - 1;

        while (left <= right)
        {
            // Written as left plus half the gap so that the sum cannot overflow int.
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

    public static int GetTotalValidNum()
    {
        return totalValidNum;
    }
}
