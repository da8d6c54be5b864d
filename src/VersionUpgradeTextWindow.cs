/*
 * Shows a text version-upgrade prompt with a description, a reward icon and amount, and one or two
 * buttons. Show is gated by IsShowAble, then resets the base window and sets the fixed labels.
 * SetUpgradeType then picks the button layout, description key and reward icon from its arguments,
 * before the frame and backdrop tweens start. Tween callbacks report appearing and disappearing to
 * the base window. The later button closes the prompt and marks NetSM.checkRsState finished; the
 * upgrade button asks Platform to upgrade the client.
 */
using com.golf.proto;
using DG.Tweening;
using com.golf.packet;
using UnityEngine;
using LuaInterface;

public class VersionUpgradeTextWindow : BaseWindow
{
    public UIWidget blackBgWidget;
    public Transform animNodeTF;
    public UILabel titleLabel;
    public UILabel descLabel;
    public UILabel rewardDescLabel;
    public UISprite diamondSprite;
    public UISprite coinSprite;
    public UILabel rewardNumLabel;
    public GameObject laterUpgradeBtnGo;
    public UILabel laterUpgradeLabel;
    public GameObject forceUpgradeBtnGo;
    public UILabel forceUpgradeLabel;

    private int upgradeType;


    public override void Start()
    {
        base.Start();
        // Both buttons route to OnClickBtn, which compares the clicked GameObject with each button
        // field.
        UIEventListener.Get(laterUpgradeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(forceUpgradeBtnGo).onClick = OnClickBtn;
    }

    void Update()
    {

    }

    void InitWindow(int upgradeType, CCRewardItem rewardItem)
    {
        InitBaseWindow();
        InitWindowDefaultText();
        SetUpgradeType(upgradeType, rewardItem);
    }

    void InitWindowDefaultText()
    {
        titleLabel.text = I18NUtil.GetValue("version_upgrade_window_title");
        rewardDescLabel.text = I18NUtil.GetValue("version_upgrade_window_rewad_desc");
        laterUpgradeLabel.text = I18NUtil.GetValue("later_btn");
        forceUpgradeLabel.text = I18NUtil.GetValue("upgrade_btn");
    }

    void SetUpgradeType(int upgradeType, CCRewardItem rewardItem)
    {
        this.upgradeType = upgradeType;
        // Type 2 shows only the upgrade button at x = 0 with the force_upgrade_desc text; any
        // other value shows both buttons at x = -110 and x = 110 with not_force_upgrade_desc.
        if (upgradeType == 2)
        {
            NGUITools.SetActive(laterUpgradeBtnGo, false);
            NGUITools.SetActive(forceUpgradeBtnGo, true);
            Vector3 localPosition = forceUpgradeBtnGo.transform.localPosition;
            localPosition.x = 0;
            forceUpgradeBtnGo.transform.localPosition = localPosition;

            descLabel.text = I18NUtil.GetValue("force_upgrade_desc");
        }
        else
        {
            NGUITools.SetActive(laterUpgradeBtnGo, true);
            Vector3 laterLocalPosition = laterUpgradeBtnGo.transform.localPosition;
            laterLocalPosition.x = -110;
            laterUpgradeBtnGo.transform.localPosition = laterLocalPosition;

            NGUITools.SetActive(forceUpgradeBtnGo, true);
            Vector3 forceLocalPosition = forceUpgradeBtnGo.transform.localPosition;
            forceLocalPosition.x = 110;
            forceUpgradeBtnGo.transform.localPosition = forceLocalPosition;

            descLabel.text = I18NUtil.GetValue("not_force_upgrade_desc");
        }

        // rewardItem and rewardItem.Item are read without a null check, so Show needs a non-null
        // reward. Only crcy_coin shows the coin icon; any other item id shows the diamond.
        if (rewardItem.Item.Id == ItemId.crcy_coin)
        {
            NGUITools.SetActive(coinSprite.gameObject, true);
            NGUITools.SetActive(diamondSprite.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(coinSprite.gameObject, false);
            NGUITools.SetActive(diamondSprite.gameObject, true);
        }

        // Amount text is the letter x followed by StringUtil's formatting of Item.Num.
        rewardNumLabel.text = "x" + StringUtil.GetNumberWithComma(rewardItem.Item.Num);
    }


    public void Show(int upgradeType, CCRewardItem rewardItem)
    {
        if (IsShowAble())
        {
            BaseShow();
            // Labels, layout and reward are all set here before PlayWindowShowAnim, so the tween
            // reveals finished content.
            InitWindow(upgradeType, rewardItem);
            PlayWindowShowAnim();
        }
    }

    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }


    void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTF, OnFinishPlayWindowShowAnim, false);
        DoTweenUtil.BlackBgShowTween(blackBgWidget, false);
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTF, OnFinishPlayWindowHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWidget);
    }

    void OnFinishPlayWindowShowAnim()
    {
        OnFinishAppearing();
    }

    void OnFinishPlayWindowHideAnim()
    {
        OnFinishDisappearing();
    }


    public void OnClickBtn(GameObject go)
    {
        if (go == laterUpgradeBtnGo)
        {
            // Acts only while expectedRunnable is null; setting it before Hide makes a repeated
            // click do nothing until something resets it to null.
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
                NetSM.checkRsState.SetIn_Finish();
            }
        }
        else if (go == forceUpgradeBtnGo)
        {
            Platform.Instance().UpgradeClientVersion();
        }
    }

    /// <summary>
    /// Empty override, so a back action neither runs the base Back nor closes this prompt.
    /// </summary>
    public override void Back()
    {

    }

    public void JustHide()
    {
        // Closes only when expectedRunnable is already set, and unlike the later button it leaves
        // NetSM.checkRsState unchanged.
        if (expectedRunnable != null)
        {
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }
}
