/*
 * Popup that shows one gem pack from the store config, with its amount and a dollar price, and a
 * buy button. Show stores the pack, then fills the sprite and labels and plays the frame and
 * background tweens when allowed. Buying goes straight to ShopInfo.BuyDiamond with a static
 * callback. On an ok result the callback hides the window, if it is still in normal display, and
 * passes the rewarded items to the reward window.
 */
using System;
using UnityEngine;
using com.golf.proto;
using DG.Tweening;

public class ShopDiamondInfoWindow : BaseWindow
{

    public Transform animNodeTF;
    public UIWidget blackBgWidget;
    public GameObject closeBtnGo;
    public UISprite diamondSprite;
    public UILabel diamondLabel;
    public GameObject buyBtnGo;
    public UILabel priceLabel;

    private StoreGemCfgData storeGemCfgData;

    public override void Start()
    {
        base.Start();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(buyBtnGo).onClick = OnClickBtn;
    }

    public void Show(StoreGemCfgData storeGemCfgData)
    {
        this.storeGemCfgData = storeGemCfgData;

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
        diamondSprite.spriteName = ShopInfoUtil.GetDiamondSpriteName(storeGemCfgData.m_IconId);
        NGUIUtil.SnapSpriteSize(diamondSprite);

        diamondLabel.text = StringUtil.GetNumberWithComma(storeGemCfgData.m_Amount).ToString();

        // The price is shown as raw config text after a dollar sign, without the comma grouping
        // used for the amount.
        priceLabel.text = "$" + storeGemCfgData.m_Price;
    }

    private void Update()
    {

    }

    public void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)
        {
            Close();
        }
        else if (go == buyBtnGo)
        {
            // No balance check here, unlike the coin window, and the purchase request is sent on
            // every buy click.
            ShopInfo.BuyDiamond(storeGemCfgData, BuyDiamondActionStatic);
        }
    }

    public static void BuyDiamondActionStatic(object respObject)
    {
        CCBuyItemResponse resp = (CCBuyItemResponse)respObject;
        if (resp.Result == ResultCode.ok)
        {
            //成功以后 弹出界面
            if (MainSceneWindowManager.instance != null)
            {
                ShopDiamondInfoWindow instance = MainSceneWindowManager.instance.shopDiamondInfoWindow;
                // The window is fetched from the manager because the callback is static.
                if (instance.IsInNormalDisplay())
                {
                    instance.HideWithAction(() =>
                    {
                        MainSceneWindowManager.instance.rewardWindow.Show(resp.RitemsList);
                    });
                }
            }
        }
    }

    private void Close()
    {
        // Ignored while a follow-up is already stored, so repeat presses do nothing until it is
        // cleared.
        if (null == expectedRunnable)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    public override void HideWithAction(Action action)
    {
        // An action already stored wins, and the new one is dropped but the window still hides.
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
            base.Back();
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
