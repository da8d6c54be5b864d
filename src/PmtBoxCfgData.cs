/*
 * Loads the "PmtBoxCfg" CSV into a static array of box rows, each passed through
 * BaseBoxData.TransformData after parsing. Rows are found by id through binary search, or by an
 * offset that BoxInfoUtil first turns into a box id. GetMaxIconId scans every row.
 */
using System;
using UnityEngine;

public class PmtBoxCfgData : BaseBoxData
{
	public static PmtBoxCfgData[] datas;

	private static int NUM = 33;

	public static void Clear()
	{
		datas = null;
	}

    public static void LoadData()
    {
        Clear();

        try
        {
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("PmtBoxCfg");
            if (txtLines == null || txtLines.Length == 0)
            {
                return;
            }

            // Row 1 holds the row count and data starts at row 2; errors are caught and logged.
            txtLines[1] = txtLines[1].Replace(",", string.Empty);
            int count = System.Convert.ToInt32(txtLines[1]);
            if(datas == null || count != NUM)
            {
                datas = new PmtBoxCfgData[count];
                NUM = count;
            }

            PmtBoxCfgData mould = new PmtBoxCfgData();
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (PmtBoxCfgData)os[i];
                BaseBoxData.TransformData(datas[i]);
            }

        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
    }

	/// <summary>
	/// Converts the offset to a box id with BoxInfoUtil and then searches by that id; it returns
	/// null if that id is not loaded.
	/// </summary>
	public static PmtBoxCfgData GetDataByOffset(int offset)
	{
		int id = BoxInfoUtil.GetRealBoxIdByOffset(offset);
		return GetDataById(id);
	}

	public static PmtBoxCfgData GetDataById(int id)
	{
		// Binary search that needs datas sorted by ascending m_Id.
		int lpos = 0;
		int rpos = datas.Length - 1;
		while (lpos <= rpos)
		{
			int mpos = lpos + (rpos - lpos >> 1);
			if (datas[mpos].m_Id == id)
			{
				return datas[mpos];
			}
			else if (datas[mpos].m_Id > id)
			{
				rpos = mpos - 1;
			}
			else
			{
				lpos = mpos + 1;
			}
		}

		return null;
	}

	public static int GetMaxIconId()
	{
		// Starts at -1, so an empty table returns -1. For example, icon ids 2, 8 and 5 return 8.
		int maxIconId = -1;
		for (int i = 0; i < datas.Length; i++)
		{
			if (maxIconId < datas[i].m_IconId)
			{
				maxIconId = datas[i].m_IconId;
			}
		}
		return maxIconId;
	}

}
