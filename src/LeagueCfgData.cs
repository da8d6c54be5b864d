/*
 * Loads league tiers into datas, parses each row's m_Buffs text into buffList and saves the
 * table's promotion and demotion ranks. The buff getters read buffList. UpdateZoneRankScale
 * rewrites the public rank fields from the saved values, so running it again does not compound the
 * scaling.
 */
using System;
using UnityEngine;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class LeagueCfgData
{
	//段位id
	public int m_Id;
	//描述
	public string m_Des;
	//晋级人数
	public int m_PromRank;
	/// <summary>
	/// The promotion rank as read from the table; UpdateZoneRankScale scales from this value, not
	/// from m_PromRank.
	/// </summary>
	int originPromRank;
	//降级
	public int m_DemRank;
	int originDemRank;
	//buff
	public string m_Buffs;
	//描述ID
	public int m_DesId;
	//图标
	public int m_IconId;
	//表格记录数目
	private static int NUM = 11;
	//所有表格数据
	public static LeagueCfgData [] datas;

	//buff对象列表
	public BetterList<BaseItemData> buffList = new BetterList<BaseItemData>();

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
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("LeagueCfg");
			if (document == null || document.Length == 0)
				return;

            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new LeagueCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new LeagueCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (LeagueCfgData)parsedData[i];

				TransformData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	//对象处理器.
	//解析m_Buffs属性基础信息.
	static void TransformData(LeagueCfgData leagueCfgData)
	{
		leagueCfgData.buffList.Clear();
		// m_Buffs holds entries joined by "__", each "type_id_num": "1_2_3__4_5_6" gives two
		// items, (1, 2, 3) and (4, 5, 6).
		string[] buffSplitList_1 = leagueCfgData.m_Buffs.Split(new string[] { "__" }, StringSplitOptions.None);
		for (int i = 0; i < buffSplitList_1.Length; ++i)
		{
			string[] innerSplit = buffSplitList_1[i].Split('_');
			BaseItemData innerData = new BaseItemData();
			innerData.type = int.Parse(innerSplit[0]);
			innerData.id = int.Parse(innerSplit[1]);
			innerData.num = int.Parse(innerSplit[2]);

			leagueCfgData.buffList.Add(innerData);
		}

		// Saved once per load; later rescaling overwrites only the public fields.
		leagueCfgData.originPromRank = leagueCfgData.m_PromRank;
		leagueCfgData.originDemRank = leagueCfgData.m_DemRank;
	}

	//获得额外的奖励俱乐部的数目.
	public long GetExtraClubBuff()
	{
		// Returns the num of the first buff whose id matches, or 0 when none does.
		for (int i = 0; i < buffList.size; ++i)
		{
			if (buffList[i].id == ItemId.buff_box_club_card_add_pcnt)
			{
				return buffList[i].num;
			}
		}

		return 0;
	}

	//获得额外的奖励金币的数目.
	public long GetExtraCoinBuff()
	{
		for (int i = 0; i < buffList.size; ++i)
		{
			if (buffList[i].id == ItemId.buff_free_coin_add_pcnt)
			{
				return buffList[i].num;
			}
		}

		return 0;
	}

	//Enhance: 改成二分查找
	public static LeagueCfgData GetDataById(int id)
	{
		// Binary search, valid only while rows are sorted by ascending m_Id.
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

	//获得行数.
	public static int GetCount()
	{
		return datas.Length;
	}

	//通过不变的index获得某个具体对象.
	public static LeagueCfgData GetDataByIndex(int index)
	{
		return datas[index];
	}

	public static void UpdateZoneRankScale()
	{
		for (int i = 0, count = datas.Length; i < count; i++)
		{
			if (datas[i].originPromRank > 0)
			{
				// Scaled from the saved value and rounded with Mathf.RoundToInt, so 10 at a scale
				// of 1.5 gives 15. Rows whose saved rank is 0 or less keep their current value.
				datas[i].m_PromRank = Mathf.RoundToInt(datas[i].originPromRank * ConfigInfo.config.LdbdPromoteRankScale);
			}
			if (datas[i].originDemRank > 0)
			{
				datas[i].m_DemRank = Mathf.RoundToInt(datas[i].originDemRank * ConfigInfo.config.LdbdPromoteRankScale);
			}
		}
	}
}
