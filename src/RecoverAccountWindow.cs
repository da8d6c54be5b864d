/*
 * Shows a recovered account's summary (name, cup count and avatar) and lets the player load that
 * account or decline. Show stores the account and its summary data. The load button later writes
 * the stored account into the player data, saves it and reloads the game. The avatar node is
 * created once, reused across shows, and refreshed each time with the new summary. Opening and
 * closing play frame and black-background tweens.
 */
using UnityEngine;
using DG.Tweening;
using com.golf.proto;

//主场景窗口，登陆账号
public class RecoverAccountWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public UILabel titleLabel;
    public GameObject avatarNodeParent;
    private AvatarNodeSc avatarNodeSc;
    public UILabel cupLabel;
    public UILabel playerNameLabel;
    public UILabel descLabel;
    public UILabel welcomeLabel;
    public GameObject notNowBtnGo;
    public UILabel notNowLabel;
    public GameObject loadBtnGo;
    public UILabel loadLabel;

    /// <summary>
    /// Set by Show and read only when the load button is pressed.
    /// </summary>
    CCUserAccount ccUserAccount;
    CCSimpleUserData sUserData;

    protected override void Awake()
    {
        base.Awake();

        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(loadBtnGo).onClick = OnClickBtnGo;
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    void InitWindow(CCUserAccount ccUserAccount, CCSimpleUserData sUserData)
    {
        InitBaseWindow();
        this.ccUserAccount = ccUserAccount;
        this.sUserData = sUserData;
        cupLabel.text = StringUtil.GetNumberWithKMB(sUserData.Cup);
        playerNameLabel.text = sUserData.Name;
        InitAvatar();
        UpdateAvatar();
        InitWindowText();
    }

    void InitWindowText()
    {
        titleLabel.text = I18NUtil.GetValue("recover_account_window_title");
        descLabel.text = I18NUtil.GetValue("recover_account_window_desc");
        welcomeLabel.text = I18NUtil.GetValue("recover_account_window_welcome");
        notNowLabel.text = I18NUtil.GetValue("btn_not_now");
        loadLabel.text = I18NUtil.GetValue("btn_load");
    }

    void InitAvatar()
    {
        // Created only on the first show; later shows reuse the same node and only refresh it.
        if (avatarNodeSc == null)
        {
            avatarNodeSc = AvatarMgr.Instance.GenAvatarNode();
            NGUIUtil.InitAddChild(avatarNodeParent, avatarNodeSc.gameObject);
            // Scales the avatar so its default texture fills the parent widget's height: a widget
            // 120 high and a texture 240 high give 0.5. Multiplying by 1.0f makes the division
            // floating point instead of integer.
            float scale = avatarNodeParent.GetComponent<UIWidget>().height * 1.0f / avatarNodeSc.defaultAvatarTex.height;
            avatarNodeSc.gameObject.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    void UpdateAvatar()
    {
        if (avatarNodeSc != null)
        {
            avatarNodeSc.UpdateInfo(sUserData, true);
        }
    }

    #region show&hide

    public void Show(CCUserAccount ccUserAccount, CCSimpleUserData sUserData)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(ccUserAccount, sUserData);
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
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim);
        DoTweenUtil.BlackBgShowTween(blackBgWd);
    }

    void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    #endregion

    #region btn events

    public void OnClickBtnGo(GameObject go)
    {
        if (go == notNowBtnGo)
        {
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == loadBtnGo)
        {
            // Overwrites the local account with the recovered one and saves it under
            // PlayerData.prefsKey before ReloadGame. The window is not hidden here because the
            // game reloads.
            GameData.Instance().playerData.account.Update(ccUserAccount);
            GameData.Instance().playerData.Save(PlayerData.prefsKey);
            LoadingSceneLogic.ReloadGame();
        }
    }
    
    public override void Back()
    {
        // Back closes only when touchable and no close is already pending.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();

            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    #endregion
}
