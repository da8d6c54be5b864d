using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of a prize table: the rank and its club cards, balls and coins.
/// </summary>
public class TournamentRewardsItem : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel clubCardNumLabel;
	public UILabel ballNumLabel;
	public UILabel coinNumLabel;

	// Ranks in the table start at 0. Item types: 104 club cards, 2 balls, 0 currency (id 0 coins).
	public void UpdateRewardInfo(int rank, TnmtRewardCfgData rewardCfgData)
	{
		rankLabel.text = (rank + 1).ToString();
		IList<BaseItemData> items = rewardCfgData == null ? new List<BaseItemData>() : CSVParseUtil.GetItemList(rewardCfgData.m_Rewards);
		clubCardNumLabel.text = GetNumOfType(items, 104).ToString();
		ballNumLabel.text = GetNumOfType(items, 2).ToString();
		coinNumLabel.text = StringUtil.GetNumberWithComma(ItemInfoUtil.GetNum(items, 0, ItemId.crcy_coin)).ToString();
	}

	private static long GetNumOfType(IList<BaseItemData> items, int type)
	{
		long num = 0;
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].type == type)
			{
				num += items[i].num;
			}
		}
		return num;
	}
}
