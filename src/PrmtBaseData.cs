/*
 * Holds a config row shared by gift-package promotions, with its raw text in the m_ fields.
 * TransformData turns that text into cost items, resource names and rewards, and it must run
 * before those are read.
 */
using System;
using System.Collections.Generic;

//礼包类促销配置的共用行
public class PrmtBaseData
{
	public int m_Id;
	//礼包种类，PkgCfg按它归组
	public int m_Type;
	//界面样式 0/1/2
	public int m_UIType;
	public int m_TitleDesId;
	public int m_AdDesId;
	public int m_TipDesId;
	public int m_DiscountDesId;
	//原价 type_id_num
	public string m_OriginCost;
	public BaseItemData originCostItemData;
	//现价 type_id_num
	public string m_Cost;
	public BaseItemData costItemData;
	//依赖的资源名，用__分割
	public string m_RsDeps;
	public List<string> rsDepsList = new List<string>();
	//奖励 type_id_num__type_id_num
	public string m_Rewards;
	public BetterList<BaseItemData> rewardsItemList = new BetterList<BaseItemData>();

	public static void TransformData(PrmtBaseData data)
	{
		// Only the first item of each cost string is kept; a cost string that yields no item makes
		// [0] throw.
		data.originCostItemData = CSVParseUtil.GetItemList(data.m_OriginCost)[0];
		data.costItemData = CSVParseUtil.GetItemList(data.m_Cost)[0];
		// The lists are cleared first, so running TransformData again does not add duplicates.
		data.rsDepsList.Clear();
		// Empty parts are dropped, so "a__b" and "a____b" both give ["a", "b"].
		data.rsDepsList.AddRange(data.m_RsDeps.Split(new string[] { "__" }, StringSplitOptions.RemoveEmptyEntries));
		data.rewardsItemList.Clear();
		List<BaseItemData> rewards = CSVParseUtil.GetItemList(data.m_Rewards);
		for (int i = 0; i < rewards.Count; ++i)
		{
			data.rewardsItemList.Add(rewards[i]);
		}
	}
}
