/*
 * Shows one coin pack in the shop from its StoreCoinCfgData. UpdateInfo keeps the config for
 * GetData and fills the bonus badge, the coin amount, the icon and the price.
 */
using UnityEngine;

public class ShopWindowGoldItemSc : MonoBehaviour
{
    public UILabel coinNumLabel;
    public UISprite coinIconSprite;
    public UILabel priceLabel;

    public GameObject discountGo;
    public UILabel discountLabel;

    private StoreCoinCfgData storeCoinCfgData;
    public int iconMaxHeight;

    // Use this for initialization
    void Start()
    {

    }

    public void UpdateInfo(StoreCoinCfgData storeCoinCfgData)
    {
        this.storeCoinCfgData = storeCoinCfgData;

        // The badge appears only for a positive m_Discount: 15 becomes "+15%".
        if (storeCoinCfgData.m_Discount > 0)
        {
            NGUITools.SetActive(discountGo, true);
            discountLabel.text ="+"+ storeCoinCfgData.m_Discount +"%";  
        }
        else
        {
            NGUITools.SetActive(discountGo, false);   
        }

        // The coin count is prefixed with "X" and formatted by GetNumberWithComma.
        coinNumLabel.text = "X"+StringUtil.GetNumberWithComma(storeCoinCfgData.coinAmount).ToString();
        coinIconSprite.spriteName = ShopInfoUtil.GetGoldSpriteName(storeCoinCfgData.m_IconId);
        NGUIUtil.ReSizeIconWithMaxHeight(coinIconSprite, iconMaxHeight); 
        // The price goes through the same comma formatter and gets no currency symbol.
        priceLabel.text = StringUtil.GetNumberWithComma(storeCoinCfgData.price).ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public StoreCoinCfgData GetData()
    {
        return storeCoinCfgData;
    }

}
