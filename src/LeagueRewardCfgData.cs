/*
 * Loads league reward rows into datas and also indexes them in a two-level dictionary by league,
 * then rank. LoadData parses each reward text and registers the row. GetData and HasReward read
 * the dictionary, and GetDataById searches datas.
 */
using System;
using System.Collections.Generic;

//此代码由工具CfgTool自动生成，修改后可能会被覆盖，请避免直接手动修改代码
public class LeagueRewardCfgData
{
	//记录Id
	public int m_Id;
	//段位
	public int m_League;
	//排名
	public int m_Rank;
	//奖励
	public string m_Reward;
	//奖励对象
	public BaseItemData rewardItemData;
	//表格记录数目
	private static int NUM = 152;
	//所有表格数据
	public static LeagueRewardCfgData [] datas;

	//另外建立一个关联表， 来直接得到对应的配置.
	static Dictionary<int, Dictionary<int, LeagueRewardCfgData>> dict = new Dictionary<int, Dictionary<int, LeagueRewardCfgData>>();

	public static void Clear()
	{
	    datas = null;
		// The dictionary is emptied along with datas; otherwise a reload would add the same league
		// and rank again and throw.
		dict.Clear();
	}



    public static void LoadData()
    {
		//Clear previous data.
		Clear();
		
        try
        {
			string[] document = TxtReadUtil.ReadExternalCSVFileBySplit("LeagueRewardCfg");
			if (document == null || document.Length == 0)
				return;

            document[1] = document[1].Replace(",", "");
			int count = System.Convert.ToInt32(document[1]);
			if (datas == null || count != NUM)
			{
				datas = new LeagueRewardCfgData[count];
				NUM = count;
			}

			object[] parsedData = ParseData.ParseObjects(new LeagueRewardCfgData().GetType(), document, 2, count);
			for(int i=0; i<parsedData.Length; ++i)
            {
				datas[i] = (LeagueRewardCfgData)parsedData[i];

				TransformData(datas[i]);
				// The transform runs before indexing, so a reward text that fails to parse throws
				// before its row enters the dictionary.
				ProcessData(datas[i]);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e);
        }
    }

	//对象处理器.
	//解析m_Reward属性基础信息.
	static void TransformData(LeagueRewardCfgData leagueRewardCfgData)
	{
		// m_Reward is "type_id_num": "2_1001_50" gives type 2, id 1001 and num 50.
		string[] rewardSplit = leagueRewardCfgData.m_Reward.Split('_');
		BaseItemData innerData = new BaseItemData();
		innerData.type = int.Parse(rewardSplit[0]);
		innerData.id = int.Parse(rewardSplit[1]);
		innerData.num = int.Parse(rewardSplit[2]);

		leagueRewardCfgData.rewardItemData = innerData;
	}

	//对象处理器.轮次， 排位.
	static void ProcessData(LeagueRewardCfgData leagueRewardCfgData)
	{
		// A second row with the same league and rank makes Dictionary.Add throw. LoadData then
		// logs the error and stops, so the rows after it are not loaded.
		if (dict.ContainsKey(leagueRewardCfgData.m_League))
		{
			dict[leagueRewardCfgData.m_League].Add(leagueRewardCfgData.m_Rank, leagueRewardCfgData);
		}
		else
		{
			Dictionary<int, LeagueRewardCfgData> innerDict = new Dictionary<int, LeagueRewardCfgData>();
			innerDict.Add(leagueRewardCfgData.m_Rank, leagueRewardCfgData);
			dict.Add(leagueRewardCfgData.m_League, innerDict);
		}
	}

	//获得奖励数据，
	public static LeagueRewardCfgData GetData(int league, int rank)
	{
		// Throws KeyNotFoundException when the league or rank is missing, so callers check with
		// HasReward first.
		return dict[league][rank];
	}

	//暴露接口，判断是否有奖励.
	public static bool HasReward(int league, int rank)
	{
		// Both the league and the rank are checked, so a missing league returns false.
		return dict.ContainsKey(league) && dict[league].ContainsKey(rank);
	}

	//Enhance: 改成二分查找
	public static LeagueRewardCfgData GetDataById(int id)
	{
		// Binary search, so rows must be sorted by ascending m_Id; null when the id is absent.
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
}
