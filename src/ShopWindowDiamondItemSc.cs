/*
 * Shows one diamond pack in the shop from its StoreGemCfgData. UpdateInfo keeps the config for
 * GetData and fills the bonus badge, the amount, the icon and the price.
 */
using UnityEngine;

public class ShopWindowDiamondItemSc : MonoBehaviour
{
    public UILabel diamondLabel;
    public UISprite diamondSprite;
    public UILabel priceLabel;

    public GameObject discountGo;
    public UILabel discoutLabel;

    private StoreGemCfgData storeGemCfgData;
    public int iconMaxHeight;
    
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// isDisplayOriginPrice is accepted but not read here.
    /// </summary>
    public void UpdateInfo(StoreGemCfgData storeGemCfgData,bool isDisplayOriginPrice)
    {
        this.storeGemCfgData = storeGemCfgData;

        // The bonus badge appears only for a positive m_Discount, shown as a plus percentage: 20
        // becomes "+20%".
        if (storeGemCfgData.m_Discount > 0)
        {
            NGUITools.SetActive(discountGo, true);
            discoutLabel.text = "+" + storeGemCfgData.m_Discount + "%";
        }
        else
        {
            NGUITools.SetActive(discountGo,false);
        }

        diamondLabel.text = "X" + StringUtil.GetNumberWithComma(storeGemCfgData.m_Amount).ToString();
        diamondSprite.spriteName = ShopInfoUtil.GetDiamondSpriteName(storeGemCfgData.m_IconId);
        // The icon height is capped by iconMaxHeight, which is set in the inspector.
        NGUIUtil.ReSizeIconWithMaxHeight(diamondSprite, iconMaxHeight); 

        // The price is shown as "$" followed by the configured value, without comma formatting.
        priceLabel.text = "$" + storeGemCfgData.m_Price;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public StoreGemCfgData GetData()
    {
        return storeGemCfgData;
    }
}
