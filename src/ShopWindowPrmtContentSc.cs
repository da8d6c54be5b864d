/*
 * Fills the shop's promotion block from the first ready promotion. The promotion's type decides
 * which config table supplies its PrmtBaseData, and m_UIType then activates one of the three item
 * views and passes it the promotion.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// The shop's promotion block: the first promotion on offer, in the layout its table names.
/// </summary>
public class ShopWindowPrmtContentSc : MonoBehaviour
{
	public UIPanel panel;
	public GoldPrmtWindowItemSc goldPrmtWindowItemSc;
	public MultiRewardsPrmtWindowItemSc multiRewardsPrmtWindowItemSc;
	public OneImgPrmtWindowItemSc oneImgPrmtWindowItemSc;

	public void SetScrollViewDirty()
	{
		panel.SetDirty();
	}

	public void SetVisible(bool visible)
	{
		NGUITools.SetActive(gameObject, visible);
	}

	// m_UIType: 0 gold, 1 several rewards, 2 one picture
	public void UpdatePrmt()
	{
		// Reads index 0, so the ready-promotion list must be non-empty before this is called.
		CCPromotionItem ccPrmtItem = PromotionInfo.GetAllReadyPrmtList()[0];
		PrmtBaseData prmtBaseData;
		// Trigger gift packages read TriggerGiftPkgCfgData; every other type reads
		// ComPmtGiftPkgCfgData.
		if (ccPrmtItem.Type == (int)EnumPmtItemType.TriggerGiftPackage)
		{
			prmtBaseData = TriggerGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
		}
		else
		{
			prmtBaseData = ComPmtGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
		}
		// Visibility is set for all three views before one of them is filled.
		NGUITools.SetActive(goldPrmtWindowItemSc.gameObject, prmtBaseData.m_UIType == 0);
		NGUITools.SetActive(multiRewardsPrmtWindowItemSc.gameObject, prmtBaseData.m_UIType == 1);
		NGUITools.SetActive(oneImgPrmtWindowItemSc.gameObject, prmtBaseData.m_UIType == 2);
		if (prmtBaseData.m_UIType == 0)
		{
			goldPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
		else if (prmtBaseData.m_UIType == 1)
		{
			multiRewardsPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
		else
		{
			oneImgPrmtWindowItemSc.UpdateInfo(ccPrmtItem);
		}
	}
}
