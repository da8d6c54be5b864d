/*
 * Loads the "PantsCfg" CSV into a static array of rows that each carry an id and a show-socks
 * flag. IsPantsShowSocks looks a row up by binary search, so the file's rows must be in ascending
 * id order.
 */
using System;
using UnityEngine;

public class PantsCfgData
{
	public int m_Count;
	public int m_Id;
	public int m_ShowSocks;

	public static PantsCfgData[] datas;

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
            string[] txtLines = TxtReadUtil.ReadExternalCSVFileBySplit("PantsCfg");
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
                datas = new PantsCfgData[count];
                NUM = count;
            }

            PantsCfgData mould = new PantsCfgData();
            object[] os = ParseData.ParseObjects(mould.GetType(), txtLines, 2, count);
            for (int i = 0; i < os.Length; ++i)
            {
                datas[i] = (PantsCfgData)os[i];
            }

        }
        catch (Exception e)
        {
            Debug.LogWarning(e);
        }
    }

	/// <summary>
	/// Returns true only when m_ShowSocks is exactly 1. The id must exist in datas, because the
	/// result of the lookup is read directly.
	/// </summary>
	public static bool IsPantsShowSocks(int id)
	{
		PantsCfgData data = GetDataById(id);
		if (data.m_ShowSocks == 1)
		{
			return true;
		}

		return false;
	}

	public static PantsCfgData GetDataById(int id)
	{
		// Binary search over datas, which must be sorted by ascending m_Id. The midpoint shift
		// applies to (rpos - lpos) because subtraction binds tighter than a shift. For example,
		// five rows with ids 1, 3, 5, 7 and 9 find 7 at mpos 2 and then at mpos 3.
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

}
