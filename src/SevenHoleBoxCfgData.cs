/*
 * Loads the SevenHoleBoxCfg table into a static array and answers lookups from it. LoadData must
 * run first, because the lookup methods read datas directly and expect it to hold every parsed row
 * sorted ascending by m_Id.
 */
using UnityEngine;
using Horizon.BoxInfo;
using System;


public class SevenHoleBoxCfgData :BaseBoxData{

	static int NUM;


	public static SevenHoleBoxCfgData[] datas;
	
	public static void Clear()
	{
		datas = null;
	}
	
	public static void LoadData()
	{
		Clear();
		try{
			string[] dataBrief = TxtReadUtil.ReadExternalCSVFileBySplit("SevenHoleBoxCfg");
			
			if(dataBrief==null || dataBrief.Length==0)
				return;

			// Element 1 holds the row count and may contain thousands separators, so "1,200"
			// becomes 1200 before conversion; the parsed rows start at element 2.
			dataBrief[1] = dataBrief[1].Replace(",", "");
			int dataNum=Convert.ToInt32(dataBrief[1]);

			if(datas == null || dataNum!=NUM)
			{
				datas = new SevenHoleBoxCfgData[dataNum];
				NUM = dataNum;
			}
			
			SevenHoleBoxCfgData temp=new SevenHoleBoxCfgData();
			System.Object[] obj=ParseData.ParseObjects(temp.GetType(),dataBrief,2,dataNum);
			
			for(int i=0;i<obj.Length;i++)
			{
				datas[i] = (SevenHoleBoxCfgData)obj[i];

				TransformData(datas[i]);
			}
		} catch (Exception e) {
			Debug.LogWarning(e);
		}
	}

	/// <summary>
	/// This is a binary search, so it works only while rows are sorted by m_Id; it returns null
	/// when no row matches.
	/// </summary>
	public static SevenHoleBoxCfgData GetDataById(int id)
	{
		int down=0;
		int up=datas.Length-1;
		while(down<=up)
		{
			int middle=down+((up-down)>>1);
			if(datas[middle].m_Id==id)
			{
				return datas[middle];
			}
			
			if(datas[middle].m_Id>id)
				up=middle-1;
			else
				down=middle+1;
		}

		return null;
	}

	public static int GetMaxIconId()
	{
		// Stays -1 when the array holds no rows.
		int maxId = -1;

		for(int i = 0; i < datas.Length ; ++i)
		{
			if(maxId < datas[i].m_IconId)
			{
				maxId = datas[i].m_IconId;
			}
		}

		return maxId;
	}

	public static SevenHoleBoxCfgData GetDataByOffset(int offset)
	{
		int realId = BoxInfoUtil.GetRealBoxIdByOffset(offset);

		return GetDataById(realId);
	}
}
