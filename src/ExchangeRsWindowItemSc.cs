/*
 * Fills one row of an exchange result with the reward's decoration part: its icon, a male or
 * female marker, and a count next to a coin or diamond sprite. The part config is looked up by
 * RepItem's type and id, while the currency and count come from Item.
 */
using System;
using com.golf.proto;
using UnityEngine;

public class ExchangeRsWindowItemSc : MonoBehaviour
{
    public UISprite iconSprite;

    public UISprite coinSprite;
    public UISprite diamondSprite;

    public UILabel numLabel;

    public UISprite manFlagSprite;
    public UISprite womanFlagSprite;

    void Start()
    {

    }

    void Update()
    {

    }

    public void UpdateInfo(CCRewardItem ccRewardItem)
    {

        NewSuitPartsCfgData cfgData = NewSuitPartsCfgData.GetData(ccRewardItem.RepItem.Type, ccRewardItem.RepItem.Id);
        NewDecorateInfoUtil.Update_AtlasAndSpriteName(ccRewardItem.RepItem.Type, this.iconSprite, cfgData.m_IconId);

        // sexFlag
        if (cfgData.m_SexIconId == 1)
        {
            NGUITools.SetActive(manFlagSprite.gameObject, true);
            NGUITools.SetActive(womanFlagSprite.gameObject, false);
        }
        else if (cfgData.m_SexIconId == 2)
        {
            NGUITools.SetActive(womanFlagSprite.gameObject, true);
            NGUITools.SetActive(manFlagSprite.gameObject, false);
        }
        else
        {
            // Any sex icon id other than 1 or 2 hides both markers.
            NGUITools.SetActive(womanFlagSprite.gameObject, false);
            NGUITools.SetActive(manFlagSprite.gameObject, false);
        }

        // The currency sprites change only for type 0 items with the coin or gem id; otherwise
        // both keep their previous state.
        if (ccRewardItem.Item.Type == 0)
        {
            if (ccRewardItem.Item.Id == ItemId.crcy_coin)
            {
                NGUITools.SetActive(coinSprite.gameObject, true);
                NGUITools.SetActive(diamondSprite.gameObject, false);
            }
            else if (ccRewardItem.Item.Id == ItemId.crcy_gem)
            {
                NGUITools.SetActive(coinSprite.gameObject, false);
                NGUITools.SetActive(diamondSprite.gameObject, true);
            }
        }

        // The count is shown as "x" followed by the number formatted with commas by StringUtil.
        this.numLabel.text = "x" + StringUtil.GetNumberWithComma(ccRewardItem.Item.Num);

    }



}
