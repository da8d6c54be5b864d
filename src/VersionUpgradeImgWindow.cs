/*
 * Shows a version-upgrade prompt with a tip image loaded from an unpacked asset bundle and one or
 * two buttons. Show runs only when IsShowAble allows it. It then resets the base window, fills the
 * title and button labels, loads the image, lays out the buttons for the upgrade type and starts
 * the frame and backdrop tweens. The tween callbacks report appearing and disappearing back to the
 * base window. The later button closes the prompt and marks NetSM.checkRsState finished, while the
 * upgrade button hands off to Platform for the client upgrade.
 */
using com.golf.proto;
using DG.Tweening;
using com.golf.packet;
using UnityEngine;
using LuaInterface;

public class VersionUpgradeImgWindow : BaseWindow
{
    /// <summary>
    /// Archive name passed to TextureFileInfo.GetDecompressPath to find the unpacked bundle;
    /// tip_texture_name is the asset loaded from that bundle.
    /// </summary>
    public const string tip_texture_zip_name = "version_upgrade_tex__tex.zip";
    public const string tip_texture_name = "version_upgrade_tex";
    public UIWidget blackBgWidget;
    public Transform animNodeTF;
    public UILabel titleLabel;
    public UITexture tipTexture;
    public GameObject laterUpgradeBtnGo;
    public UILabel laterUpgradeLabel;
    public GameObject forceUpgradeBtnGo;
    public UILabel forceUpgradeLabel;

    private int upgradeType;


    public override void Start()
    {
        base.Start();
        // Both buttons share OnClickBtn, which tells them apart by comparing the clicked
        // GameObject with each button field.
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
        // The bool result is not read here; when loading fails, tipTexture keeps whatever texture
        // it already had.
        CheckTipTexture();
        SetUpgradeType(upgradeType, rewardItem);
    }

    void InitWindowDefaultText()
    {
        titleLabel.text = I18NUtil.GetValue("version_upgrade_window_title");
        laterUpgradeLabel.text = I18NUtil.GetValue("later_btn");
        forceUpgradeLabel.text = I18NUtil.GetValue("upgrade_btn");
    }

    void SetUpgradeType(int upgradeType, CCRewardItem rewardItem)
    {
        this.upgradeType = upgradeType;
        // Type 2 shows only the upgrade button, centred at x = 0; every other value, including 0
        // or a negative number, shows both buttons at x = -110 and x = 110. Only x is changed, so
        // y and z keep their prefab values.
        if (upgradeType == 2)
        {
            NGUITools.SetActive(laterUpgradeBtnGo, false);
            NGUITools.SetActive(forceUpgradeBtnGo, true);
            Vector3 localPosition = forceUpgradeBtnGo.transform.localPosition;
            localPosition.x = 0;
            forceUpgradeBtnGo.transform.localPosition = localPosition;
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
        }
    }


    public void Show(int upgradeType, CCRewardItem rewardItem)
    {
        if (IsShowAble())
        {
            BaseShow();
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

    bool CheckTipTexture()
    {
        string tipTexturePath = AssetUpdate.TextureFileInfo.GetDecompressPath(tip_texture_zip_name);
        Texture2D texture = SimpleAssetManager.Instance.LoadABTexture2D(tipTexturePath, tip_texture_name);
        // Unity object truthiness: a null or destroyed texture counts as false, so the method
        // returns false and leaves mainTexture alone.
        if (texture)
        {
            tipTexture.mainTexture = texture;
            return true;
        }
        return false;
    }


    public void OnClickBtn(GameObject go)
    {
        if (go == laterUpgradeBtnGo)
        {
            // Acts only while expectedRunnable is null; setting it before Hide makes a repeated
            // click do nothing until something sets it back to null.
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
    /// Empty override, so a back action does not run the base Back and does not close this prompt.
    /// </summary>
    public override void Back()
    {

    }

    public void JustHide()
    {
        // Counterpart of the later-button path: it closes only when expectedRunnable is already
        // set, and it never touches NetSM.checkRsState.
        if (expectedRunnable != null)
        {
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }
}
