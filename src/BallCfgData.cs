/*
 * Loads the ball table from the BallCfg CSV into a static array and finds rows by id with a binary
 * search, so the rows must be sorted by ascending m_Id.
 */
using System;

public class BallCfgData
{
	//编号
	public int m_Id;
	//名字文本编号
	public int m_DesId;
	//图标id
	public int m_IconId;
	//是否无限：1为无限
	public int m_Infi;
	public bool isInfi;
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static BallCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		// The old table is dropped first, so a load that fails or finds no file leaves datas null.
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("BallCfg");
			if (document == null || document.Length == 0)
				return;

			// Row 1 holds the record count; stripping commas turns a cell such as "12,,," into
			// "12".
			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new BallCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(BallCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (BallCfgData)parsedData[i];
				// The flag is cached so callers need not compare m_Infi with 1.
				datas[i].isInfi = datas[i].m_Infi == 1;
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static BallCfgData GetDataById(int id)
	{
		int start = 0;
		int end = datas.Length - 1;
		while (start <= end)
		{
			// Midpoint taken as start plus half the gap; with 5 rows the first probe is index 2.
			int index = start + ((end - start) >> 1);
			if (datas[index].m_Id == id)
			{
				return datas[index];
			}
			else if (datas[index].m_Id > id)
			{
				end = index - 1;
			}
			else
			{
				start = index + 1;
			}
		}

		// Reached when no row has this id.
		return null;
	}
}
