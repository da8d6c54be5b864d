/*
 * Caches the last successful item change details response and produces a filtered copy for the
 * item record window. A successful sync replaces the cache and refreshes the window if it is in
 * normal display; GetItemDetailList rebuilds its list from the cache on each call.
 */
using System;
using System.Collections.Generic;
using com.golf.proto;

public class ItemsRecordInfo
{
	
	private static CCGetItemChangeDetailsResponse resp = null ;

	/// <summary>
	/// One shared list: each GetItemDetailList call clears and refills it, so a previously returned
	/// list changes too.
	/// </summary>
	private static IList<CCItemDetail> displayList = new List<CCItemDetail>();

	public static void SyncGetItemChangeDetailsResp(CCGetItemChangeDetailsResponse pResp)
	{
		// Failed responses are ignored, keeping the previous cache.
		if (pResp.Result == ResultCode.ok)
		{
			resp = pResp ;

			if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.playerItemRecordWindow.IsInNormalDisplay())
			{
				MainSceneWindowManager.instance.playerItemRecordWindow.OnReceiveContentOK();
			}
		}
	}

	/// <summary>
	/// 获得经过筛选后的详情 有入账或者支出才可展出
	/// </summary>
	/// <returns>The item detail list.</returns>
	public static IList<CCItemDetail> GetItemDetailList()
	{
		displayList.Clear();
		if (resp != null)
		{
			for (int i = 0; i < resp.DetailsList.Count; i++)
			{
				CCItemDetail cciDetail = FilterCCItemDetail(resp.DetailsList[i]);
				if(cciDetail != null)
				{
					displayList.Add(cciDetail);
				}

			}
		}
		return displayList;
	}

	private static CCItemDetail FilterCCItemDetail(CCItemDetail ccItemDetail)
	{
		bool isDisplay = false;
		for (int i = 0; i < ccItemDetail.CostItemsCount; i++)
		{
			//免票不会体现在界面上
			CCItem it = ccItemDetail.GetCostItems(i);
			// A detail whose costs are all type 301 and that gains nothing returns null, e.g.
			// costs [301] with no gains is dropped.
			if (it.Type != 301)
			{
				isDisplay = true;
				break;
			}
		}

		if (ccItemDetail.GetItemsCount > 0)
		{
			isDisplay = true;
		}

		if (!isDisplay)
		{
			return null;
		}

		// Builds a new detail instead of editing the original, copying time, behavior, the non-301
		// costs and every gained item.
		CCItemDetail.Builder ccidBuild = CCItemDetail.CreateBuilder();
		ccidBuild.SetTime (ccItemDetail.Time);
		ccidBuild.SetBehavior(ccItemDetail.Behavior);
		for (int i = 0; i < ccItemDetail.CostItemsCount; i++)
		{
			CCItem it = ccItemDetail.GetCostItems(i);
			if (it.Type != 301)
			{
				ccidBuild.CostItemsList.Add(it);
			}

		}
		for (int i = 0; i < ccItemDetail.GetItemsCount; i++)
		{
			ccidBuild.GetItemsList.Add(ccItemDetail.GetGetItems(i));
		}
		return ccidBuild.Build();
	}
		
}
