/*
 * Loads the "ResourceKeyWordCfg" CSV into a static array of rows that each pair a type with a
 * keyword string. GetData returns the first row for a given type.
 */
using System;
using UnityEngine;

public class ResourceKeyWordCfgData
{
	public int m_Count;
	public int m_Type;
	public string m_Keyword;

	public static ResourceKeyWordCfgData[] datas;

	private static int NUM = 0;

	public static void Clear()
	{
		datas = null;
	}

    public static void LoadData()
    {
        Clear();

        try
        {
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("ResourceKeyWordCfg");
            if (txtLines == null || txtLines.Length == 0)
            {
                return;
            }

            // Row 1 holds the row count and data starts at row 2; parse errors are caught and
            // logged.
            txtLines[1] = txtLines[1].Replace(",", string.Empty);
            int count = System.Convert.ToInt32(txtLines[1]);
            if(datas == null || count != NUM)
            {
                datas = new ResourceKeyWordCfgData[count];
                NUM = count;
            }

            ResourceKeyWordCfgData mould = new ResourceKeyWordCfgData();
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (ResourceKeyWordCfgData)os[i];
            }

        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
    }

	/// <summary>
	/// Linear scan in file order, so when several rows share a type, the earliest one wins; it
	/// returns null if the type is absent.
	/// </summary>
	public static ResourceKeyWordCfgData GetData(int type)
	{
		for (int i = 0; i < datas.Length; i++)
		{
			ResourceKeyWordCfgData data = datas[i];
			if (data.m_Type == type)
			{
				return data;
			}
		}

		return null;
	}

}
