/*
 * Loads the StoreBoxCfg table into a static array, converting each row through BaseBoxData, then
 * answers filter, lookup and maximum queries by scanning or searching that array. LoadData must
 * run first.
 */
using UnityEngine;
using System;
using Horizon.BoxInfo;

public class StoreBoxCfgData :BaseBoxData{

	public static StoreBoxCfgData[] datas;
	
	//读取数据行数
	static int NUM = 33;
	
	public static void Clear()
	{
		datas=null;
	}
	
	public static void LoadData()
	{
		Clear();
		try{
			string[] dataBrief = TxtReadUtil.ReadExternalCSVFileBySplit("StoreBoxCfg");
			
			if(dataBrief==null || dataBrief.Length==0)
				return;
			
			dataBrief[1] = dataBrief[1].Replace(",", "");
			int dataNum=Convert.ToInt32(dataBrief[1]);
			if(datas==null || dataNum!=NUM)
			{
				datas=new StoreBoxCfgData[dataNum];
				NUM=dataNum;
			}
			
			StoreBoxCfgData temp=new StoreBoxCfgData();
			System.Object[] obj=ParseData.ParseObjects(temp.GetType(),dataBrief,2,dataNum);
			
			for(int i=0;i<obj.Length;i++)
			{
				datas[i]=(StoreBoxCfgData)obj[i];

				BaseBoxData.TransformData(datas[i]);
			}
			
		}
		catch(Exception e){
			Debug.LogWarning(e);
		}
	}

	public static void GetThreeBox(BetterList<StoreBoxCfgData> list,int vsModeId)
	{
		list.Clear();

		for (int i = 0; i < datas.Length; i++)
		{
			if(datas[i].m_TierId==vsModeId)
			{
				list.Add(datas[i]);
			}
		}
	}

	/// <summary>
	/// Binary search over m_Id that is valid only while rows are sorted ascending; returns null
	/// when the id is absent.
	/// </summary>
	public static StoreBoxCfgData GetDataById(int id)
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
}
