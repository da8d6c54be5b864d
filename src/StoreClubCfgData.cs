/*
 * Loads the StoreDailySpecialClubCardCfg table and indexes its rows by quality and then by times.
 * LoadData converts each row's price strings before ProcessData files the row, and the getters
 * read only the index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreClubCfgData
{
	public int m_Id;
	public int m_Quality;
	public int m_Times;
	public int m_BuyToplimit;
	public string m_Price1;
	public int price1;
	public string m_Price2;
	public int price2;
	
	public static StoreClubCfgData[] datas;
	
	
	static int NUM = 170;
	
	/// <summary>
	/// The outer key is m_Quality and the inner key is m_Times, so each pair maps to one row.
	/// </summary>
	static Dictionary<int,Dictionary<int, StoreClubCfgData>> dict=new Dictionary<int, Dictionary<int, StoreClubCfgData>>();
	
	
	public static void Clear()
	{
		datas = null;
		dict.Clear();
	}
	
	public static void LoadData()
	{
		Clear();
		try{
			string[] dataBrief = TxtReadUtil.ReadExternalCSVFileBySplit ("StoreDailySpecialClubCardCfg");
			
			if (dataBrief == null || dataBrief.Length == 0)
				return;
			
			dataBrief [1] = dataBrief [1].Replace (",", "");
			int dataNum = Convert.ToInt32 (dataBrief [1]);
			
			if (datas == null || dataNum != NUM) {
				datas = new StoreClubCfgData[dataNum];
				NUM = dataNum;
			}
			
			StoreClubCfgData temp = new StoreClubCfgData ();
			System.Object[] obj = ParseData.ParseObjects (temp.GetType (), dataBrief, 2, dataNum);
			
			for (int i = 0; i < obj.Length; i++) {
				datas [i] = (StoreClubCfgData)obj [i];

				TransformData(datas[i]);
				
				ProcessData(datas[i]);
				
			}
			
		} catch (Exception e) {
			Debug.LogWarning(e);
			
		}
	}

	static void TransformData(StoreClubCfgData storeClubCfgData)
	{
		// Keeps the third underscore field of each price string, so "a_b_50" gives 50.
		string[] priceSplit = storeClubCfgData.m_Price1.Split('_');
		storeClubCfgData.price1 = int.Parse(priceSplit[2]);

		string[] priceSplit2 = storeClubCfgData.m_Price2.Split('_');
		storeClubCfgData.price2 = int.Parse(priceSplit2[2]);
	}

	static void ProcessData(StoreClubCfgData storeClubCfgData)
	{
		if(dict.ContainsKey(storeClubCfgData.m_Quality))
		{
			dict[storeClubCfgData.m_Quality].Add(storeClubCfgData.m_Times, storeClubCfgData);
		}
		else
		{
			Dictionary<int, StoreClubCfgData> dictA = new Dictionary<int, StoreClubCfgData>();
			dictA.Add(storeClubCfgData.m_Times, storeClubCfgData);
			dict.Add(storeClubCfgData.m_Quality, dictA);
		}
	}

	public static StoreClubCfgData GetStoreClubCfgData(int quality, int buyCnt)
	{
		if(dict[quality].ContainsKey(buyCnt))
		{
			return dict[quality][buyCnt];
		}
		else
		{
			return null;
		}
	}

	public static int GetBuyTopLimit(int quality)
	{
		return dict[quality][0].m_BuyToplimit;
	}
}
