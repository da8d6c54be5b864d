/*
 * Shows one store box in the shop: name, icon snapped to its sprite size, tier text and price. The
 * config passed in is kept and returned by GetData.
 */
using UnityEngine;

public class ShopWindowBoxItemSc : MonoBehaviour {
	public UILabel boxNameLabel;
	public UISprite boxIconSprite;
	public UILabel tourLabel;
	public UILabel priceLabel;

	private StoreBoxCfgData storeBoxCfgData;

	private void Start () {
	
	}

	public void UpdateInfo(StoreBoxCfgData storeBoxCfgData)
	{
		this.storeBoxCfgData = storeBoxCfgData;

		boxNameLabel.text = BoxInfoUtil.GetBoxName(203, storeBoxCfgData.m_DesId);

		BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxIconSprite, storeBoxCfgData.m_IconId);
		NGUIUtil.SnapSpriteSize(boxIconSprite);

		// The tier shown is m_TierId plus one, so tier 0 appears as 1.
		tourLabel.text = I18NUtil.GetValue("box_tour_pLevel", storeBoxCfgData.m_TierId + 1);
		priceLabel.text = storeBoxCfgData.priceItemData.num.ToString();
	}

	private void Update () {
	
	}

	public StoreBoxCfgData GetData()
	{
		return storeBoxCfgData;
	}
}
