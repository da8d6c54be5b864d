/*
 * Popup that shows one coin pack from the store config and lets the player buy it with gems. Show
 * stores the pack and, when allowed, initialises the sprite and labels and plays the frame and
 * background tweens. The buy button either starts a purchase through ShopInfo with a static
 * callback or, when gems fall short, records a pay reason and hides toward a confirm dialog that
 * leads to the diamond tab of the shop. Exits set expectedRunnable before calling Hide, so the
 * follow-up chosen decides where the flow goes next.
 */
using System;
using UnityEngine;
using com.golf.proto;
using DG.Tweening;

public class ShopCoinInfoWindow : BaseWindow
{

    public Transform animNodeTF;
    public UIWidget blackBgWidget;
    public GameObject closeBtnGo;
    public UISprite coinSprite;
    public UILabel coinLabel;
    public GameObject buyBtnGo;
    public UILabel priceLabel;

    private StoreCoinCfgData storeCoinCfgData;

    public override void Start()
    {
        base.Start();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(buyBtnGo).onClick = OnClickBtn;
    }

    public void Show(StoreCoinCfgData storeCoinCfgData) 
    {
        // Stored before the IsShowAble check, so the pack is replaced even when the window cannot
        // show now.
        this.storeCoinCfgData = storeCoinCfgData;

        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
            PlayWindowShowAnim();
        }
    }

    private void PlayWindowShowAnim() 
    {
        DoTweenUtil.FrameShowTween(animNodeTF, OnFinishFrameShow);
        DoTweenUtil.BlackBgShowTween(blackBgWidget);
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTF, OnFinishFrameHide);
        DoTweenUtil.BlackBgHideTween(blackBgWidget);
    }

    private void OnFinishFrameShow()
    {
        OnFinishAppearing();
    }

    private void OnFinishFrameHide()
    {
        OnFinishDisappearing();
    }

    public void Hide()
    {
        if (IsHideAble()) 
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }

    public void InitWindow()
    {
        InitBaseWindow();
        UpdateInfo();
    }


    private void UpdateInfo() 
    {
        coinSprite.spriteName = ShopInfoUtil.GetGoldSpriteName(storeCoinCfgData.m_IconId);
        NGUIUtil.SnapSpriteSize(coinSprite);

        coinLabel.text = StringUtil.GetNumberWithComma(storeCoinCfgData.coinAmount).ToString();
        
        priceLabel.text = StringUtil.GetNumberWithComma(storeCoinCfgData.price).ToString();
    }

    private void Update() 
    {
    
    }

    public void OnClickBtn(GameObject go) 
    {
        if (go == closeBtnGo) 
        {
            Back();
        }
		else if (go == buyBtnGo)
        {
            // The coin price is compared with the gem balance, so coins here cost gems, and an
            // equal balance counts as enough.
            if (UserInfo.baseData.Gem >= storeCoinCfgData.price)
            {
                ShopInfo.BuyCoin(storeCoinCfgData, BuyCoinActionStatic);
            }
            else
            {
                //转到钻石购买页面
                if (!ShopInfo.IsPayReasonForCoin())
                {
                    ShopInfo.payReasonToConfirm = (int)PayReason.PayReasonBuyCoinDiamondNotEnough;
                }
                HideToShopConfirmWindow();
            }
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
        String titleContent = I18NUtil.GetValue("confirm_window_title_to_buy_diamond");
        String content = I18NUtil.GetValue("confirm_window_content_to_buy_diamond");
        MainSceneWindowManager.instance.confirmWindowEx.Show(titleContent, content, ToShopWindowDiamond);
    }

    private void ToShopWindowDiamond()
    {
        // The reason saved before the confirm dialog becomes the active pay reason only once the
        // player confirms.
        ShopInfo.payReason = ShopInfo.payReasonToConfirm;
        MainSceneWindowManager.instance.shopWindow.ShowToDiamond();
    }

    public static void BuyCoinActionStatic(object respObject)
    {
        // Static so it can be passed as the purchase callback: it reaches the window through
        // MainSceneWindowManager and shows rewards only if the result is ok and the window is
        // still in normal display.
        CCBuyItemResponse resp = (CCBuyItemResponse)respObject;
        if (resp.Result == ResultCode.ok)
        {
            //成功以后 弹出界面
            if (MainSceneWindowManager.instance != null && MainSceneWindowManager.instance.shopCoinInfoWindow.IsInNormalDisplay())
            {
                MainSceneWindowManager.instance.shopCoinInfoWindow.HideWithAction(() =>
                {
                    MainSceneWindowManager.instance.rewardWindow.Show(resp.RitemsList);
                });
            }


        }
    }

    private void Close() 
    {
        if (null == expectedRunnable) 
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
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
    public override void Back()
    {
        if (IsWindowTouchable() && null == expectedRunnable)
        {
            // base.Back runs before the follow-up is set and the window hides.
            base.Back();
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
