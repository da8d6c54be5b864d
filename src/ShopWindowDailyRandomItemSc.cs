/*
 * Fills one daily-special random-reward slot in the shop from a server state record. UpdateInfo
 * looks up the item and slot configs. When the slot is unlocked, it shows the reward's name and
 * icon, the range of amounts, and either a price with a coin or diamond icon or a sold-out label.
 * When the slot is locked, it shows only the tier needed to unlock it. IsUnlock repeats the unlock
 * test on demand. SetRemoveBuyModel later strips the purchase controls and stops the slot from
 * taking clicks.
 */
using UnityEngine;
using com.golf.proto;

public class ShopWindowDailyRandomItemSc : MonoBehaviour
{
    public GameObject unLockContent;
    public UILabel itemNameLabel;
    public UILabel randomLabel;
    public UISprite itemIconSprite;
    public UILabel itemNumLabel;

    public GameObject buyBtnContent;
    public UISprite coinSprite;
    public UISprite diamondSprite;
    public UILabel priceLabel;

    public GameObject sellOutContent;
    public UILabel sellOutLabel;

    public GameObject lockedContent;
    public UILabel lockedLabel;

    public UIAtlas mainSceneAtlas;


    /// <summary>
    /// Set by UpdateInfo and returned by GetDailyState; null until UpdateInfo first runs.
    /// </summary>
    private CCStoreDailySpcecialState dailyRandomState;

    /// <summary>
    /// Width caps passed to NGUIUtil.ReSizeIconWithMaxWidth: ball icons are fitted to
    /// ball_max_width, coin and diamond icons to other_max_width.
    /// </summary>
    public int ball_max_width = 76;
    public int other_max_width = 120;

    // Use this for initialization
    void Start()
    {
    }

    public void UpdateInfo(CCStoreDailySpcecialState dailyRandomState)
    {
        this.dailyRandomState = dailyRandomState;
        StoreDailySpecialRandomItemCfgData itemCfgData = StoreDailySpecialRandomItemCfgData.GetDataById(dailyRandomState.Item.Id);
        StoreDailySpecialCfgData dailyCfgData = StoreDailySpecialCfgData.GetDataById(dailyRandomState.Id);

        // Same unlock rule as the box slot: the highest unlocked mode id must be at least the
        // slot's unlock tier.
        if (VsModeInfo.GetMaxUnlockVsModeId() >= dailyCfgData.m_UnlockTier)
        {
            NGUITools.SetActive(unLockContent, true);
            NGUITools.SetActive(lockedContent, false);

            //  1 玩家球数据   2 球数据  0 道具数据  3 宝箱数据
            if (itemCfgData.goodsItem.type == 2)
            {
                // For ball rewards, the goods id is a ball config id, and both the name and the
                // atlas come from that config.
                BallCfgData ballCfgData = BallCfgData.GetDataById(itemCfgData.goodsItem.id);
                itemNameLabel.text = BallInfoUtil.GetBallName(ballCfgData);
                BallInfoUtil.UpdateAtlasAndSpriteName(itemIconSprite, ballCfgData);

                NGUIUtil.ReSizeIconWithMaxWidth(itemIconSprite, ball_max_width);
            }
            else if (itemCfgData.goodsItem.type == 0)   //道具 金币 钻石
            {
                // Any item id other than the coin id is shown with the diamond name and sprite.
                if (itemCfgData.goodsItem.id == ItemId.crcy_coin)  //0 金币  1 钻石
                {
                    itemNameLabel.text = I18NUtil.GetValue("daily_coin_name");

                    // The atlas is set to mainSceneAtlas first, so the sprite name is looked up
                    // there whatever atlas an earlier ball update left on the icon.
                    itemIconSprite.atlas = mainSceneAtlas;
                    itemIconSprite.spriteName = "gold_3";

                    NGUIUtil.ReSizeIconWithMaxWidth(itemIconSprite, other_max_width);
                }
                else
                {
                    itemNameLabel.text = I18NUtil.GetValue("daily_diamond_name");

                    itemIconSprite.atlas = mainSceneAtlas;
                    itemIconSprite.spriteName = "diamond_3";

                    NGUIUtil.ReSizeIconWithMaxWidth(itemIconSprite, other_max_width);
                }
            }

            randomLabel.text = I18NUtil.GetValue("daily_item_random");
            // Shows the configured amount range rather than a fixed count: m_Min 50 and m_Max 200
            // give "50~200".
            itemNumLabel.text = itemCfgData.m_Min + "~" + itemCfgData.m_Max;

            // The slot is sold out when the purchase count reaches the limit; below the limit, the
            // price and the currency icon are shown.
            if (dailyRandomState.BuyCnt >= dailyCfgData.m_BuyToplimit)
            {
                NGUITools.SetActive(buyBtnContent, false);
                NGUITools.SetActive(sellOutContent, true);

                sellOutLabel.text = I18NUtil.GetValue("daily_sell_out");
            }
            else
            {
                NGUITools.SetActive(buyBtnContent, true);
                NGUITools.SetActive(sellOutContent, false);
                priceLabel.text = StringUtil.GetNumberWithComma(itemCfgData.priceItemData.num).ToString();

                // Only a coin price shows the coin icon; every other currency id shows the diamond
                // icon.
                if (itemCfgData.priceItemData.id == ItemId.crcy_coin)
                {
                    NGUITools.SetActive(coinSprite.gameObject, true);
                    NGUITools.SetActive(diamondSprite.gameObject, false);
                }
                else
                {
                    NGUITools.SetActive(coinSprite.gameObject, false);
                    NGUITools.SetActive(diamondSprite.gameObject, true);
                }
            }
        }
        else
        {
            NGUITools.SetActive(unLockContent, false);
            NGUITools.SetActive(lockedContent, true);

            lockedLabel.text = I18NUtil.GetValue("daily_item_unlock_tier_Plevel", dailyCfgData.m_UnlockTier + 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public CCStoreDailySpcecialState GetDailyState()
    {
        return dailyRandomState;
    }

    public bool IsUnlock()
    {
        // Reads the current unlock level again, so the result can differ from what UpdateInfo
        // displayed if progress changed since; dailyRandomState must already be set.
        int maxTierId = VsModeInfo.GetMaxUnlockVsModeId();

        if (maxTierId >= StoreDailySpecialCfgData.GetDataById(dailyRandomState.Id).m_UnlockTier)
        {
            return true;
        }

        return false;
    }

    public void SetRemoveBuyModel()
    {
        // Hides both the buy and sold-out states, while the name, icon and amount range stay
        // visible.
        NGUITools.SetActive(buyBtnContent, false);
        NGUITools.SetActive(sellOutContent, false);

        //点击失效
        gameObject.collider.enabled = false;
    }
}
