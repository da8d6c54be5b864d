/*
 * Loads the CommonBoxCfg table into a static array of records whose fields come from BaseBoxData.
 * It looks records up by id and reports the largest icon id. LoadData parses the rows after the
 * count entry and passes each stored record to the base type's TransformData before moving to the
 * next.
 */
using UnityEngine;
using System;


public class CommonBoxCfgData : BaseBoxData
{
    // Total record number
    private static int NUM = 44;

    // Data array
    public static CommonBoxCfgData[] datas;

    public static void Clear()
    {
        datas = null;
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear nulls datas, so the check below always allocates an array sized to the count in
        // the file.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("CommonBoxCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            // The count entry may carry commas, which are removed before conversion.
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                datas = new CommonBoxCfgData[num];
                NUM = num;
            }
            CommonBoxCfgData tempData = new CommonBoxCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                datas[i] = (CommonBoxCfgData)objs[i];
                TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            // A failure in parsing or in TransformData stops the load and is only logged. Any
            // slots after the failing row stay null.
            Debug.LogWarning(e);
        }
	}

    // Get specified data by id
    public static CommonBoxCfgData GetDataById(int id)
    {
        // Binary search that needs ascending m_Id order. It returns null when the id is missing.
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

    public static int GetMaxIconId()
    {
        // An empty table returns -1.
        int maxIconId = -1;

        for (int i = 0; i < datas.Length; ++i)
        {
            if (maxIconId < datas[i].m_IconId)
            {
                maxIconId = datas[i].m_IconId;
            }
        }
        return maxIconId;
    }
}
