/*
 * Popup for one daily special store item: it shows the item, its price in coins or gems, and a buy
 * button enabled only while the buy limit and unlock tier allow. Show passes the server state to
 * InitWindow, which resolves the random-item and daily-special configs from its ids before
 * UpdateInfo reads them. A buy with enough currency goes through ShopInfo, and the static callback
 * routes an ok response back to the window, which stores the rewards and hides toward the reward
 * window. Without enough currency it records a coin or gem pay reason and hides toward a confirm
 * dialog that opens the matching shop tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.golf.proto;
using DG.Tweening;


/// <summary>
/// 商店里来的 每日随机特殊商店提示
/// </summary>

public class ShopDailyItemWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public UILabel titleLabel;
    public GameObject closeBtnGo;
    public UILabel descLabel;
    public GameObject itemParentGo;

    public GameObject dailyRandomItemPfb;
    /// <summary>
    /// Script of the single item instance created under itemParentGo in Awake, reused for every
    /// Show.
    /// </summary>
    private ShopWindowDailyRandomItemSc dailyRandomItemSc;

    public GameObject buyBtnGo;
    public UILabel priceLabel;
    public UISprite diamondSprite;
    public UISprite coinSprite;
    private CCStoreDailySpcecialState dailyRanomdItemState;
    private StoreDailySpecialRandomItemCfgData dailyRandomData;
    private StoreDailySpecialCfgData dailyCfgData;
    /// <summary>
    /// Static, so it holds the rewards of the latest successful purchase until the reward window
    /// reads them in ToShowReardWindow.
    /// </summary>
    private static IList<CCRewardItem> rewardList;


    protected override void Awake()
    {
        base.Awake();

        GameObject obj = NGUITools.AddChild(itemParentGo, dailyRandomItemPfb);
        dailyRandomItemSc = obj.GetComponent<ShopWindowDailyRandomItemSc>();
    }
    public override void Start()
    {
        base.Start();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(buyBtnGo).onClick = OnClickBtnGo;

    }
    private void InitWindow(CCStoreDailySpcecialState dailyRanomdItemState)
    {
        InitBaseWindow();
        //传数据
        this.dailyRanomdItemState = dailyRanomdItemState;
        // Item.Id selects the random-item config for price and currency, while the state's own Id
        // selects the daily-special config for limits.
        dailyRandomData = StoreDailySpecialRandomItemCfgData.GetDataById(dailyRanomdItemState.Item.Id);
        dailyCfgData = StoreDailySpecialCfgData.GetDataById(dailyRanomdItemState.Id);
        // Both configs must be resolved first, since UpdateInfo and IsBuyAble read them.
        UpdateInfo();
        InitWindowText();
    }
    private void InitWindowText()
    {
        titleLabel.text = I18NUtil.GetValue("daily_random_item_window_title");

        descLabel.text = I18NUtil.GetValue("daily_random_item_window_content");
    }
    public void UpdateInfo()
    {
        dailyRandomItemSc.UpdateInfo(dailyRanomdItemState);
        dailyRandomItemSc.SetRemoveBuyModel();
        priceLabel.text = StringUtil.GetNumberWithComma(dailyRandomData.priceItemData.num).ToString();

        //设置是否可购买状态
        if (IsBuyAble())
        {
            NGUIUtil.SetBtnEnable(buyBtnGo.collider);
        }
        else
        {
            NGUIUtil.SetBtnDisable(buyBtnGo.collider);
        }

        //设置价格类型
        if (dailyRandomData.priceItemData.id == ItemId.crcy_coin)
        {
            NGUITools.SetActive(coinSprite.gameObject, true);//金币
            NGUITools.SetActive(diamondSprite.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(coinSprite.gameObject, false);
            NGUITools.SetActive(diamondSprite.gameObject, true);//钻石
        }
    }

    private bool IsBuyAble()
    {

        int maxUnlockTier = VsModeInfo.GetMaxUnlockVsModeId();
        // Both conditions must hold: with m_BuyToplimit 3, BuyCnt 2 passes and BuyCnt 3 fails, and
        // with m_UnlockTier 4 a highest unlocked tier of 3 fails even with buys left.
        if (dailyRanomdItemState.BuyCnt < dailyCfgData.m_BuyToplimit && maxUnlockTier >= dailyCfgData.m_UnlockTier)
        {
            return true;
        }

        return false;
    }

    public void Show(CCStoreDailySpcecialState dailyRanomdItemState)
    {
        if (IsShowAble())
        {
            //调用基类方法，调用一些show的前需要做的操作
            BaseShow();
            InitWindow(dailyRanomdItemState);
            PlayWindowShowAnim();
        }
    }

    private void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }
    public override void HideWithAction(Action action)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }

        Hide();
    }

    private void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim);
        DoTweenUtil.BlackBgShowTween(blackBgWd);
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }


    // handle click event
    public void OnClickBtnGo(GameObject go)
    {
        // Closing hides with no follow-up, replacing any pending action.
        if (go == closeBtnGo)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
        else if (go == buyBtnGo)
        {
            //判断是否可以购买
            if (IsBuyAble())
            {
                //调用道具购买
                if (UserInfo.IsCoinOrGemEnough(dailyRandomData.priceItemData))
                {
                    // The purchase is keyed by the daily special state's Id, not the item id.
                    ShopInfo.BuyDailyRandomItem(dailyRanomdItemState.Id, BuyCallBackStatic);
                }
                else 
                {
                    //需要转到商城界面的 详情购买界面页面
                    if(dailyRandomData.priceItemData.id == ItemId.crcy_coin)
                    {
                        ShopInfo.payReasonToConfirm = (int)PayReason.PayReasonBuyItemCoinNotEnough;
                    }
                    else 
                    {
                        ShopInfo.payReasonToConfirm = (int)PayReason.PayReasonBuyItemDiamondNotEnough;
                    }

                    HideToShopConfirmWindow();
                    
                }

            }
        }
    }

    public static void BuyCallBackStatic(object respObject)
    {
        // A response arriving after the window has left normal display is ignored here.
        if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.shopDailyItemWindow.IsInNormalDisplay())
        {
            MainSceneWindowManager.instance.shopDailyItemWindow.BuyCallBack(respObject);
        }
    }

    private void BuyCallBack(object respObject)
    {
        CCBuyItemResponse resp = (CCBuyItemResponse)respObject;
        if (resp.Result == ResultCode.ok)
        {
            rewardList = resp.RitemsList;
            // Set without checking for a pending follow-up, so it replaces any action already
            // stored.
            expectedRunnable = ToShowReardWindow;
            Hide();
        }
    }

    private void ToShowReardWindow()
    {
        MainSceneWindowManager.instance.rewardWindow.Show(rewardList);
    }
    public override void Back()
    {
        if (IsWindowTouchable() && null == expectedRunnable)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }






    private void HideToShopConfirmWindow()
    {
        if (null == expectedRunnable)
        {
            expectedRunnable = ToShopConfirmWindow;
            Hide();
        }
    }

    private void ToShopConfirmWindow()
    {
        //需要转到的不同类型的界面
        if(dailyRandomData.priceItemData.id == ItemId.crcy_coin)
        {
            String titleContent = I18NUtil.GetValue("confirm_window_title_to_buy_coin");
            String content = I18NUtil.GetValue("confirm_window_content_to_buy_coin");
            MainSceneWindowManager.instance.confirmWindowEx.Show(titleContent, content, ToShopWindow);
        }
        else 
        {
            String titleContent = I18NUtil.GetValue("confirm_window_title_to_buy_diamond");
            String content = I18NUtil.GetValue("confirm_window_content_to_buy_diamond");
            MainSceneWindowManager.instance.confirmWindowEx.Show(titleContent, content, ToShopWindow);
        }
        
		
    }


    private void ToShopWindow()
    {
        // The reason saved in OnClickBtnGo becomes active only after the player confirms.
        ShopInfo.payReason = ShopInfo.payReasonToConfirm;
        if (dailyRandomData.priceItemData.id == ItemId.crcy_coin)
        {
            MainSceneWindowManager.instance.shopWindow.ShowToCoin();
        }
        else 
        {
            MainSceneWindowManager.instance.shopWindow.ShowToDiamond();
        }
    }
}
