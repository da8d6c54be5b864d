/*
 * Loads league box rows into datas, running the base class transform on each, and looks them up by
 * id or reports the largest icon id.
 */
using System;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class LeagueBoxCfgData : BaseBoxData
{
	//表格记录数目
	private static int NUM = 152;
	//所有表格数据
	public static LeagueBoxCfgData [] datas;

	public static void Clear()
	{
	    datas = null;
	}



    public static void LoadData()
    {
		//Clear previous data.
		Clear();
		
        try
        {
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("LeagueBoxCfg");
			if (document == null || document.Length == 0)
				return;

            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new LeagueBoxCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new LeagueBoxCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (LeagueBoxCfgData)parsedData[i];

				// Each row goes through BaseBoxData.TransformData right after it is stored.
				BaseBoxData.TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	//Enhance: 改成二分查找.
	public static LeagueBoxCfgData GetDataById(int id)
	{
		// Binary search, valid only while rows are sorted by ascending m_Id; an id that is not
		// present returns null.
		int start = 0;
		int end = datas.Length - 1;
		while ((start <= end))
		{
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

	//获取最大的icon ID值
	public static int GetMaxIconId()
	{
		// Starts at -1, so an empty table yields -1. Otherwise the result is the largest m_IconId
		// over all rows: icons 3, 7, 5 give 7.
		int maxIconId = -1;
		for(int i=0; i<datas.Length; ++i)
		{
			if( maxIconId < datas[i].m_IconId )
			{
				maxIconId = datas[i].m_IconId;
			}
		}

		return maxIconId;
	}
}
