/*
 * Loads main scene rows into datas and finds one by its scene list text.
 */
using System;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class MainSceneAttrCfgData
{
	//主场景ID
	public int m_Id;
	//场景列表
	public string m_ScenesName;
	//对应子台阶场景数目。
	public int m_SubScenesCnt;
	//表格记录数目
	private static int NUM = 35;
	//所有表格数据
	public static MainSceneAttrCfgData [] datas;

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
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("MainSceneAttrCfg");
			if (document == null || document.Length == 0)
				return;

            // Row 1 carries the record count, written with commas that are removed before
            // conversion; data rows start at index 2.
            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new MainSceneAttrCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new MainSceneAttrCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				// Rows are stored with no transform, so each field keeps the parsed table value as
				// it is.
				datas[i] = (MainSceneAttrCfgData)parsedData[i];
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	//遍历得到对象.
	public static MainSceneAttrCfgData GetDataByMainSceneName(string sceneName)
	{
		for (int i = 0; i < datas.Length; ++i)
		{
			// An exact, case-sensitive comparison with the whole m_ScenesName; the first equal row
			// is returned, and null otherwise.
			if (datas[i].m_ScenesName.Equals(sceneName))
			{
				return datas[i];
			}
		}

		return null;
	}
}
