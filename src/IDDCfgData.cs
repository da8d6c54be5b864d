/*
 * Loads the dialing-code table into datas, keeping a display text for each row, and offers lookups
 * by index or by country text.
 */
using System;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class IDDCfgData
{
	//记录Id
	public int m_Id;

	//国际电话号码
	public string m_IDD;

	//国家
	public string m_Des;

	//是IDD的展示Txt
	public string desInDisplay;

	//表格记录数目
	private static int NUM = 128;
	//所有表格数据
	public static IDDCfgData [] datas;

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
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("IDDCfg");
			if (document == null || document.Length == 0)
				return;

            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new IDDCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new IDDCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (IDDCfgData)parsedData[i];

				TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	//静态对象的全局解析器.
	//传入iddCfgData对象.
	public static void TransformData(IDDCfgData iddCfgData)
	{
		// Every "%%" in the description becomes a comma, so desInDisplay is the text to show while
		// m_Des stays raw.
		iddCfgData.desInDisplay = iddCfgData.m_Des.Replace("%%", ",");
	}



	//获得第一个匹配的国家的idd.
	public static IDDCfgData FindCountry(string country)
	{
		// When no row matches, the first row is returned instead of null.
		for (int i = 0; i < datas.Length; ++i)
		{
			IDDCfgData itemData = datas[i];

			// A substring match on the raw description, so a short query can hit an earlier row
			// whose text merely contains it.
			if (itemData.m_Des.Contains(country))
			{
				return itemData;
			}
		}

		//默认是第一个idd.
		return datas[0];
	}

	//获得第index个对象.
	public static IDDCfgData GetDataByIndex(int index)
	{
		return datas[index];
	}

	//获得行数.
	public static int GetCount()
	{
		return datas.Length;
	}

	//是否是无国家及IDD的情况.
	bool IsNone()
	{
		// The value "-" marks a row with no dialing code, and GetRealIDD returns an empty string
		// for it.
		return m_IDD.Equals("-");
	}

	//获得费后台的IDD.
	public string GetRealIDD()
	{
		if (IsNone())
		{
			return string.Empty;
		}

		return m_IDD;
	}
}
