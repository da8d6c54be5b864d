/*
 * Offers ways to recover or switch the player's account: Facebook, email, phone, starting a new
 * guest account, or leaving. Email and phone open separate windows through MainSceneWindowManager.
 * Facebook goes through the platform link call, whose callback reports an error, refuses the
 * account already in use, or sends a restore request and shows a waiting window. The guest option
 * asks for confirmation before replacing the current account with a guest one and reloading the
 * game. The menu stays open during these flows; only not-now and Back close it.
 */
using UnityEngine;
using DG.Tweening;

//主场景窗口，登陆账号
public class RecoverAccountMenuWindow : BaseWindow
{
    public Transform animNodeTf;
    public UILabel titleLabel;
    public UILabel descLabel;
    public GameObject fbBtnGo;
    public UILabel fbBtnLabel;
    public GameObject emailBtnGo;
    public UILabel emailBtnLabel;
    public GameObject phoneBtnGo;
    public UILabel phoneBtnLabel;
    public GameObject guestBtnGo;
    public UILabel guestBtnLabel;
    public UILabel commingSoonLabel;
    public GameObject notNowBtnGo;
    public UILabel notNowBtnLabel;

    protected override void Awake()
    {
        base.Awake();

        // Every button routes to OnClickBtnGo, which picks the action by comparing the clicked
        // object.
        UIEventListener.Get(fbBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(emailBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(phoneBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(guestBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    void InitWindow()
    {
        InitBaseWindow();
        InitWindowText();
    }

    void InitWindowText()
    {
        titleLabel.text = I18NUtil.GetValue("recover_account_menu_window_title");
        descLabel.text = I18NUtil.GetValue("recover_account_menu_window_desc");
        fbBtnLabel.text = I18NUtil.GetValue("btn_recover_facebook");
        emailBtnLabel.text = I18NUtil.GetValue("btn_recover_email");
        phoneBtnLabel.text = I18NUtil.GetValue("btn_recover_phone");
        guestBtnLabel.text = I18NUtil.GetValue("btn_recover_guest");
        // commingSoonLabel gets its text together with the button labels on every show.
        commingSoonLabel.text = I18NUtil.GetValue("setting_comming_soon");
        notNowBtnLabel.text = I18NUtil.GetValue("btn_not_now");
    }

    #region show&hide

    public void Show()
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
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
    }

    void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
    }

    void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    #endregion

    #region btn events

    public void OnClickBtnGo(GameObject go)
    {
        if (go == fbBtnGo)
        {
            // The result arrives later in RecoverAccountLoginFacebookCallBack; the menu is not
            // hidden here.
            Platform.Instance().FacebookLink(RecoverAccountLoginFacebookCallBack);
        }
        else if (go == emailBtnGo)
        {
            MainSceneWindowManager.instance.inputEmailWindow.Show(false);
        }
        else if (go == phoneBtnGo)
        {
            MainSceneWindowManager.instance.inputPhoneNumberWindow.Show(false);
        }
        else if (go == guestBtnGo)
        {
            // A player with no third-party binding is already a guest, so only an information
            // dialog appears and nothing changes.
            if(GameData.Instance().playerData.account.IsNotBindAnyThirdAct())
            {
                //alraedy in guest login, no need to repeatedly register
                string title = I18NUtil.GetValue("already_in_guest_title");
                string content = I18NUtil.GetValue("already_in_guest_content");

                MainSceneWindowManager.instance.confirmWindow.Show(title, content);
            }
            else
            {
                string title = I18NUtil.GetValue("create_new_guest_title");
                string content = I18NUtil.GetValue("create_new_guest_content");

                // Switching to a guest drops the bound account, so ToCreateNewAccount runs only
                // after the player answers yes in the confirm dialog.
                MainSceneWindowManager.instance.yesNoConfirmWindow.Show(title, content, ToCreateNewAccount);
            }
        }
        else if (go == notNowBtnGo)
        {
            // The null check makes repeated not-now clicks during the hide animation hide only
            // once.
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
    }

    void ToCreateNewAccount()
    {
        //注意清除account ref,不然因为ref是一样的，当再存储数据前，又会同步回一个原来的联网账号,特别是账单那块
        GameData.Instance().playerData.account.UpdateWithGuest();
        // The game is reloaded after the account is replaced, so all state is rebuilt from the new
        // guest account.
        LoadingSceneLogic.ReloadGame();
    }

    /// <summary>
    /// Called by the platform with the Facebook id and token; an empty value in either is treated
    /// as a failed login.
    /// </summary>
    public void RecoverAccountLoginFacebookCallBack(string fbId, string fbToken)
    {
        if (string.IsNullOrEmpty(fbId) || string.IsNullOrEmpty(fbToken))
        {
            string title = I18NUtil.GetValue("login_fb_err_title");
            string content = I18NUtil.GetValue("login_fb_err_content");
            string btnLabel = I18NUtil.GetValue("btn_try_again");

            MainSceneWindowManager.instance.confirmWindow.Show(title, content, btnLabel, null);
        }
        else if (GameData.Instance().playerData.account.IsSameFB(fbId))
        {
            // Linking the Facebook account the player already uses would restore nothing, so the
            // request is refused with a message.
            string title = I18NUtil.GetValue("no_recover_same_account_title");
            string content = I18NUtil.GetValue("no_recover_same_account_content");
            string btnLabel = I18NUtil.GetValue("ok_btn");

            MainSceneWindowManager.instance.confirmWindow.Show(title, content, btnLabel, null);
        }
        else
        {
            // The waiting window is keyed by the restore request's message code and is shown
            // before the request is sent.
            MainSceneWindowManager.instance.waitingServerRespWindow.Show((int)MessageCode.cs_restore_account_req);

            // Only the Facebook id and token identify the account here; the first two arguments
            // are zero.
            NetMgr.Instance().SendMsgHandle.RestoreAccountRequest(0, 0, fbId, fbToken);
        }
    }

    public override void Back()
    {
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();

            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    #endregion
}
