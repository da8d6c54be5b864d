/*
 * Fills one daily-special box slot in the shop from a server state record. UpdateInfo follows the
 * state's item id to a random-item config and then to a tier box config. It shows either an
 * unlocked view or a locked view, and the unlocked view shows either a coin or diamond buy button
 * or a sold-out label. Callers read the stored state and box config back through GetData and
 * GetDailyState, and IsUnlock repeats the unlock test on demand.
 */
using UnityEngine;
using com.golf.proto;

public class ShopWindowDailyBoxItemSc : MonoBehaviour
{
    public GameObject unLockContent;
    public UILabel boxNameLabel;
    public UILabel tourLabel;
    public UISprite boxIconSprite;
    public UILabel numLabel;

    public GameObject buyBtnContent;
    public UISprite diamondSprite;
    public UISprite coinSprite;
    public UILabel priceLabel;

    public GameObject sellOutContent;
    public UILabel sellOutLabel;

    public GameObject lockedContent;
    public UILabel lockedLabel;


    /// <summary>
    /// Both are set by UpdateInfo and stay null until it first runs; boxCfgData is filled even when
    /// the slot turns out to be locked.
    /// </summary>
    private CCStoreDailySpcecialState dailyBoxState;
    private TierBoxCfgData boxCfgData;

    // Use this for initialization
    void Start()
    {
    }

    public void UpdateInfo(CCStoreDailySpcecialState dailyBoxState)
    {
        this.dailyBoxState = dailyBoxState;
        StoreDailySpecialRandomItemCfgData itemCfgData = StoreDailySpecialRandomItemCfgData.GetDataById(dailyBoxState.Item.Id);
        // The random item's goods id is used here as an offset into the tier box table, not as an
        // id.
        boxCfgData = TierBoxCfgData.GetDataByOffset(itemCfgData.goodsItem.id);
        StoreDailySpecialCfgData dailyCfgData = StoreDailySpecialCfgData.GetDataById(dailyBoxState.Id);

        // The slot unlocks once the highest unlocked mode id reaches the unlock tier: 3 >= 3
        // unlocks, 2 >= 3 stays locked.
        if (VsModeInfo.GetMaxUnlockVsModeId() >= dailyCfgData.m_UnlockTier)
        {
            NGUITools.SetActive(unLockContent, true);
            NGUITools.SetActive(lockedContent, false);
            boxNameLabel.text = BoxInfoUtil.GetBoxName(itemCfgData.goodsItem.type, boxCfgData.m_DesId);
            // Tier ids count from zero, so one is added for display: m_TierId 2 is shown as tier
            // 3.
            tourLabel.text = I18NUtil.GetValue("box_tour_pLevel", boxCfgData.m_TierId + 1);
            BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxIconSprite, boxCfgData.m_IconId);
            NGUIUtil.SnapSpriteSize(boxIconSprite);
            numLabel.text = "X" + itemCfgData.goodsItem.num;

            // The slot is sold out once the purchase count reaches the limit; with a limit of 1, a
            // single purchase hides the buy button.
            if (dailyBoxState.BuyCnt >= dailyCfgData.m_BuyToplimit)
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

                // Only a coin price shows the coin icon; any other currency id shows the diamond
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

    public TierBoxCfgData GetData()
    {
        return boxCfgData;
    }

    public CCStoreDailySpcecialState GetDailyState()
    {
        return dailyBoxState;
    }

    /// <summary>
    /// Reads the current unlock level and config again instead of reusing UpdateInfo's result, so
    /// it reflects progress made after the slot was drawn; UpdateInfo must have stored the state
    /// first.
    /// </summary>
    public bool IsUnlock()
    {
        int maxTierId = VsModeInfo.GetMaxUnlockVsModeId();

        if (maxTierId >= StoreDailySpecialCfgData.GetDataById(dailyBoxState.Id).m_UnlockTier)
        {
            return true;
        }

        return false;
    }
}
