/*
 * Loads the DirtyWordCfg table into a private array, then calls BannedWordsUtil.LoadWords. Rows
 * are exposed only by position and by total count. The LoadWords call happens after every row is
 * stored and is skipped if parsing throws.
 */
using UnityEngine;
using System;

public class DirtyWordCfgData
{
    // Total record number
    private static int NUM = 0;

    // Id: id
    public int m_Id;
    // DirtyWord: 敏感词
    public string m_DirtyWord;

    // Data array
    private static DirtyWordCfgData[] datas;

    public static void Clear()
    {
        datas = null;
    }

    // Load data from source file
	public static void LoadData()
    {
        // Clear nulls datas first, so a fresh array sized to the count in the file is always
        // allocated.
        Clear();
        try
        {
            string[] data;
		    data = TxtReadUtil.ReadExternalCSVFileBySplit("DirtyWordCfg");
            if (data == null || data.Length == 0)
            {
                return;
            }
            data[1] = data[1].Replace(",", string.Empty);
            int num = Convert.ToInt32(data[1]);
            if (datas == null || num != NUM)
            {
                datas = new DirtyWordCfgData[num];
                NUM = num;
            }
            DirtyWordCfgData tempData = new DirtyWordCfgData();

            object[] objs = ParseData.ParseObjects(tempData.GetType(), data, 2, num);

            for (int i = 0; i < objs.Length; ++i)
            {
                datas[i] = (DirtyWordCfgData)objs[i];
            }
            // Runs only after the loop has filled datas.
            ProcessData();
        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
	}

    public static void ProcessData()
    {
        BannedWordsUtil.LoadWords();
    }

    public static DirtyWordCfgData GetDataByIndex(int i)
    {
        // There is no bounds check, so i must be between 0 and GetDirtyWordNum() - 1.
        return datas[i];
    }

    public static int GetDirtyWordNum()
    {
        // Needs a completed load, because datas is null before one.
        return datas.Length;
    }
}
