/*
 * Loads the tier box table into a static array and finds rows by id or by offset. Each parsed row
 * goes through BaseBoxData.TransformData right after it is stored. GetDataById binary-searches, so
 * rows must be sorted by ascending m_Id; GetDataByOffset first maps the offset to a real box id
 * through BoxInfoUtil.
 */
using System;

public class TierBoxCfgData : BaseBoxData
{
	//表格记录数目
	private static int NUM = 0;
	//所有表格数据
	public static TierBoxCfgData[] datas;

	public static void Clear()
	{
		datas = null;
	}

	public static void LoadData()
	{
		Clear();

		try
		{
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("TierBoxCfg");
			if (document == null || document.Length == 0)
				return;

			document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new TierBoxCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(typeof(TierBoxCfgData), document, 2, count);
			for (int i = 0; i < parsedData.Length; ++i)
			{
				datas[i] = (TierBoxCfgData)parsedData[i];
				BaseBoxData.TransformData(datas[i]);
			}
		}
		catch (Exception e)
		{
			UnityEngine.Debug.LogWarning(e);
		}
	}

	public static TierBoxCfgData GetDataById(int id)
	{
		int start = 0;
		int end = datas.Length - 1;
		while (start <= end)
		{
			// Halving the gap avoids the overflow that start + end could reach; with ids 1, 3, 5,
			// 7 and id 5, index 1 and then index 2 is probed.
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

		return null;
	}

	public static TierBoxCfgData GetDataByOffset(int offset)
	{
		return GetDataById(BoxInfoUtil.GetRealBoxIdByOffset(offset));
	}
}
