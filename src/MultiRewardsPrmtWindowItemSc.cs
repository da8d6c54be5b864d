/*
 * Fills one promotion row from its server item and the matching config, and buys the promotion
 * when the gem balance covers the price. The item's type picks which of two config tables to read.
 * That config supplies the title, both prices and the rewards, and the buy check uses it too.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// A promotion that sells several rewards for gems: its title, the rewards and the price.
/// </summary>
public class MultiRewardsPrmtWindowItemSc : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel oldPriceLabel;
	public UILabel nowPriceLabel;
	public UILabel rewardsLabel;
	public GameObject buyBtn;

	private CCPromotionItem ccPromotionItem;
	private PrmtBaseData prmtCfgData;

	void Start()
	{
		UIEventListener.Get(buyBtn).onClick = OnClickBtn;
	}

	public void UpdateInfo(CCPromotionItem ccPrmtItem)
	{
		ccPromotionItem = ccPrmtItem;
		// Trigger gift packages take their config from their own table, and every other type uses
		// the common table.
		if (ccPrmtItem.Type == (int)EnumPmtItemType.TriggerGiftPackage)
		{
			prmtCfgData = TriggerGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
		}
		else
		{
			prmtCfgData = ComPmtGiftPkgCfgData.GetDataById(ccPrmtItem.Id);
		}
		titleLabel.text = PrmtInfoUtil.GetTitleDesc(ccPrmtItem.Type, prmtCfgData.m_TitleDesId);
		oldPriceLabel.text = prmtCfgData.originCostItemData.num.ToString();
		nowPriceLabel.text = prmtCfgData.costItemData.num.ToString();
		// Cleared before the loop, which appends one line per reward as type_id Xnum; for example,
		// type 1, id 5, num 3 gives "1_5 X3".
		rewardsLabel.text = string.Empty;
		for (int i = 0; i < prmtCfgData.rewardsItemList.size; i++)
		{
			BaseItemData item = prmtCfgData.rewardsItemList[i];
			rewardsLabel.text += item.type + "_" + item.id + " X" + item.num + "\n";
		}
	}

	/// <summary>
	/// With too few gems the promotion window leads to the shop's gems.
	/// </summary>
	public void OnClickBtn(GameObject go)
	{
		if (go == buyBtn)
		{
			// Checks the gems against the current price, not the original one, and buys only when
			// Gem is at least that price.
			if (UserInfo.baseData.Gem >= prmtCfgData.costItemData.num)
			{
				ShopInfo.BuyPrmt(ccPromotionItem);
			}
			else if (MainSceneWindowManager.instance.singlePrmtWindow.IsInNormalDisplay())
			{
				// With too few gems the click does nothing unless the promotion window is in
				// normal display; when it is, the pay reason is stored before the hide starts.
				ShopInfo.payReasonToConfirm = (int)EnumPayReason.TO_SHOP_FROM_GOLD_PRMT;
				MainSceneWindowManager.instance.singlePrmtWindow.HideToShopConfirmWindow();
			}
		}
	}
}
