/*
 * Loads the item detail table into datas and finds a row either by its id, through binary search,
 * or by behavior id, through a linear scan.
 */
using System;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class ItemsDetailCfgData
{
	//ID
	public int m_Id;
	//描述
	public string m_Des;
	//行为ID
	public int m_BehaviorId;
	//描述ID
	public int m_DesId;
	//表格记录数目
	private static int NUM = 13;
	//所有表格数据
	public static ItemsDetailCfgData [] datas;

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
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("ItemsDetailCfg");
			if (document == null || document.Length == 0)
				return;

            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new ItemsDetailCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new ItemsDetailCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (ItemsDetailCfgData)parsedData[i];
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }



	//Enhance: 改成二分查找.
	public static ItemsDetailCfgData GetDataById(int id)
	{
		// Binary search, so datas must be sorted by ascending m_Id. For ids [1, 3, 5, 7, 9] and id
		// 7, index 2 holds 5 and start moves to 3; index 3 then holds 7 and is returned.
		int start = 0;
		int end = datas.Length - 1;
		while ((start <= end))
		{
			// Taking half the distance from start avoids the overflow that start + end could
			// cause.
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

	//遍历取值
	public static ItemsDetailCfgData GetDataByBehavior(int value)
	{
		// Returns the first row with that behavior id, or null if there is none.
		for (int i = 0; i < datas.Length; ++i)
		{
			ItemsDetailCfgData itemData = datas[i];

			if (itemData.m_BehaviorId == value)
			{
				return itemData;
			}
		}

		return null;
	}
}
