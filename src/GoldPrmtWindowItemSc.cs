/*
 * Displays one gold promotion offer and its buy button. UpdateInfo reads the trigger-gift or
 * common-gift config according to the promotion type, then fills the titles, prices, background
 * and coin count from it. Update refreshes a countdown to the offer's end time about once per
 * second. On click, the offer is bought only if the player's gems cover the cost. Otherwise a pay
 * reason is stored and the player is sent toward a shop confirmation, depending on which window is
 * open.
 */
using System;
using UnityEngine;
using com.golf.proto;

public class GoldPrmtWindowItemSc : MonoBehaviour
{
    public UILabel titleLabel;
    public UILabel adDescLabel;
    public UILabel tipLabel;
    public UILabel discountLabel;
    public UILabel timeLabel;
    public UILabel oldPriceLabel;
    public UILabel nowPriceLabel;
    public UILabel coinNumLabel;
    public UISprite coinSprite;
    public GameObject timeClockParentGo;
    public GameObject timeClockPfb;

    public GameObject buyBtn;

    public UITexture bgUITexture;
    
    private CCPromotionItem ccPromotionItem;
    private PrmtBaseData prmtCfgData;
    private float timeAccu;


    void Awake()
    {
        // Adds one instance of the clock prefab under its parent, once per item.
        NGUITools.AddChild(timeClockParentGo, timeClockPfb);
    }
    void Start()
    {
        UIEventListener.Get(buyBtn).onClick = OnClickBtn;
    }   

    /// <summary>
    /// The trigger gift package reads its own config; every other type reads the common gift
    /// config, as the other layouts do.
    /// </summary>
    public void UpdateInfo(CCPromotionItem ccPrmtItem) {
        this.ccPromotionItem = ccPrmtItem;
        if (this.ccPromotionItem.Type == (int)EnumPmtItemType.TriggerGiftPackage) {
            prmtCfgData = TriggerGiftPkgCfgData.GetDataById(this.ccPromotionItem.Id);
        }
        else {
            prmtCfgData = ComPmtGiftPkgCfgData.GetDataById(this.ccPromotionItem.Id);
        }
        titleLabel.text = PrmtInfoUtil.GetTitleDesc(this.ccPromotionItem.Type,prmtCfgData.m_TitleDesId);
        adDescLabel.text = PrmtInfoUtil.GetAdDesc(this.ccPromotionItem.Type,prmtCfgData.m_AdDesId);
        tipLabel.text = PrmtInfoUtil.GetTip(this.ccPromotionItem.Type,prmtCfgData.m_TipDesId);
        discountLabel.text = PrmtInfoUtil.GetDiscount(this.ccPromotionItem.Type, prmtCfgData.m_DiscountDesId);
                
        oldPriceLabel.text = prmtCfgData.originCostItemData.num.ToString();
        nowPriceLabel.text = prmtCfgData.costItemData.num.ToString();
        
        // The first resource dependency names the background texture.
        string imageName = prmtCfgData.rsDepsList[0];
        Texture tex = PrmtInfoUtil.GetPrmtBgTexture(imageName);
        bgUITexture.mainTexture = tex;

        BetterList<BaseItemData> baseItemDataList = prmtCfgData.rewardsItemList;
        // The coin count shown is the first reward item's amount.
        coinNumLabel.text = I18NUtil.GetValue("prmt_gold_desc_Pnum", baseItemDataList[0].num);
        
        // Restarting the accumulator delays the first countdown refresh by about one second after
        // each UpdateInfo.
        timeAccu = 0;
    }

    void Update() {
        if (IsUpdateByFixedTime()) {
            UpdateRemainTime();
        }
    }

    private bool IsUpdateByFixedTime() {
        timeAccu+= Time.deltaTime;
        if (timeAccu >= 1f) {
            // Subtracting 1 instead of zeroing keeps the leftover, so 1.02 s leaves 0.02 s. A long
            // frame still yields only one refresh.
            timeAccu -= 1;
            return true;
        }
        return false;
    }

    private void UpdateRemainTime() {
        // Uses the estimated server time; once the end time has passed, the value is clamped to 0,
        // so the label reads zero rather than a negative time.
        long leftTime = ccPromotionItem.EndTime - NetData.GetEstimateServerTime();
        if (leftTime < 0) {
            leftTime = 0;
        }
        timeLabel.text = StringUtil.GetTimeWithColonFormat(leftTime).ToString();
    }

    public void OnClickBtn(GameObject go) {
        if (go == buyBtn) {
            int price = prmtCfgData.costItemData.num;
            // The cost amount is compared directly with the player's gem count.
            if (UserInfo.baseData.Gem >= price) {
                ShopInfo.BuyPrmt(ccPromotionItem);
                FlurryUtil.Promotion_ClickBuyPrmtBtn(ccPromotionItem.Type,prmtCfgData.m_Id);
            } else {
                // Stored only as a pending reason; ToShopWindowDiamond copies it into payReason
                // once the confirm is accepted. If neither window is in normal display, nothing
                // else happens.
                ShopInfo.payReasonToConfirm = (int)EnumPayReason.TO_SHOP_FROM_GOLD_PRMT;
                if (MainSceneWindowManager.instance.singlePrmtWindow.IsInNormalDisplay()) {
                    MainSceneWindowManager.instance.singlePrmtWindow.HideToShopConfirmWindow();
                }
                else if (MainSceneWindowManager.instance.shopWindow.IsInNormalDisplay()) {
                    ToShopConfirmWindow();
                }
            }
        }
    }

    private void ToShopConfirmWindow() {
        string title = I18NUtil.GetValue("confirm_window_title_to_buy_diamond");
        string desc = I18NUtil.GetValue("confirm_window_content_to_buy_diamond");
        // Only the confirm callback is supplied; the other three callbacks are null.
        MainSceneWindowManager.instance.confirmWindowEx.Show(title, desc, ToShopWindowDiamond, null, null, null);
    }

    private void ToShopWindowDiamond() {
        ShopInfo.payReason = ShopInfo.payReasonToConfirm;
        MainSceneWindowManager.instance.shopWindow.ShowToDiamond();
    }
}
