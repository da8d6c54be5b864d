/*
 * Loads the StoreBallCfg table, turns each row's underscore-separated strings into numbers and
 * indexes the rows by ball item id. For each row, TransformData must run before ProcessData, which
 * reads the ballItem that TransformData builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Horizon.PaymentService;

public class StoreBallCfgData
{
	public int m_Id;
	public string m_Ball;
	public BaseItemData ballItem;
	public string m_Price;
	public int price;

	
	public static StoreBallCfgData[] datas;

	static int NUM = 18;
	
	static Dictionary<int,BetterList<StoreBallCfgData>> dict=new Dictionary<int, BetterList<StoreBallCfgData>>();

	static BetterList<int> ballIdList = new BetterList<int>();
	
	
	public static void Clear()
	{
		datas = null;
		// Emptying the index and the id list stops a reload from appending duplicate rows.
		dict.Clear();
		ballIdList.Clear();
	}
	
	public static void LoadData()
	{
		Clear();
		try{
			string[] dataBrief = TxtReadUtil.ReadExternalCSVFileBySplit ("StoreBallCfg");
			
			if (dataBrief == null || dataBrief.Length == 0)
				return;

			
			
			dataBrief [1] = dataBrief [1].Replace (",", "");
			int dataNum = Convert.ToInt32 (dataBrief [1]);

			if (datas == null || dataNum != NUM) {
				datas = new StoreBallCfgData[dataNum];
				NUM = dataNum;
			}
			
			StoreBallCfgData temp = new StoreBallCfgData ();
			System.Object[] obj = ParseData.ParseObjects (temp.GetType (), dataBrief, 2, dataNum);

			for (int i = 0; i < obj.Length; i++) {
				datas [i] = (StoreBallCfgData)obj [i];

				TransformData(datas[i]);

				ProcessData(datas[i]);
				
			}

		} catch (Exception e) {
			Debug.LogWarning(e);

		}
	}

	static void TransformData(StoreBallCfgData storeBallCfgData)
	{
		// m_Ball is read as type_id_num, so "1_5_10" gives type 1, id 5 and num 10; fewer than
		// three parts throws, and the catch in LoadData ends the load.
		string[] split = storeBallCfgData.m_Ball.Split('_');
		storeBallCfgData.ballItem = new BaseItemData();
		storeBallCfgData.ballItem.type = int.Parse(split[0]);
		storeBallCfgData.ballItem.id = int.Parse(split[1]);
		storeBallCfgData.ballItem.num = int.Parse(split[2]);

		string[] priceSplit = storeBallCfgData.m_Price.Split('_');
		// Only the third underscore field of m_Price is kept, so "x_y_300" yields 300.
		storeBallCfgData.price = int.Parse(priceSplit[2]);
	}

	static void ProcessData(StoreBallCfgData storeBallCfgData)
	{
		int id = storeBallCfgData.ballItem.id;

		if(dict.ContainsKey(id))
		{
			dict[id].Add(storeBallCfgData);
		}
		else
		{
			BetterList<StoreBallCfgData> list = new BetterList<StoreBallCfgData>();
			list.Add(storeBallCfgData);
			dict.Add(id, list);
		}

		if(!ballIdList.Contains(id))
		{
			ballIdList.Add(id);
		}
	}

	public static BetterList<StoreBallCfgData> GetBallList(int id)
	{
		return dict[id];
	}

	public static bool IsBuyAble(int id)
	{
		return dict.ContainsKey(id);
	}

	public static BetterList<int> GetBallIdList()
	{
		return ballIdList;
	}
}
