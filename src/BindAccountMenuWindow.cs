/*
 * 重新绑定账户选择窗口
 *
 * @usage:重新绑定账户选择窗口
 */

using UnityEngine;
using DG.Tweening;


/// <summary>
/// Menu for linking the player's account to Facebook, email or phone. Each show clears the
/// callback, fills the localized texts, and enables or disables each button with its bind flag
/// sprite from that field of the current account. A shared click handler compares the clicked
/// object: unbound Facebook starts a platform link whose callback either shows an error or sends a
/// link request, while email and phone open input windows from MainSceneWindowManager. Not now,
/// JustHide and Back set expectedRunnable to the no-op before Hide, so repeat requests are ignored
/// until the next show. Animations run through DoTweenUtil on animNodeTf and end in the base finish
/// methods.
/// </summary>
public class BindAccountMenuWindow : BaseWindow {

    /// <summary>
    /// The node the show and hide frame tweens animate.
    /// </summary>
    public Transform animNodeTf;

    public UILabel titleLabel;

    /// <summary>
    /// UpdateInfo keeps exactly one of these two active.
    /// </summary>
    public UISprite securedSprite;
    public UISprite unSecuredSprite;


    public UILabel descLabel;


    public GameObject fbBtnGo;
    public UISprite fbBtnBg;
    public UILabel fbBtnLabel;
    public UISprite fbBindSprite;

    public GameObject emailBtnGo;
    public UISprite emailBtnBg;
    public UILabel emailBtnLabel;
    public UISprite emailBindSprite;

    public GameObject phoneBtnGo;
    public UISprite phoneBtnBg;
    public UILabel phoneBtnLabel;
    public UISprite phoneBindSprite;


    public GameObject notNowBtnGo;
    public UILabel notNowBtnLabel;

    public UILabel commingSoonLabel;



    /// <summary>
    /// Handlers are bound once here, not on each show, so repeated shows do not stack listeners.
    /// </summary>
    protected override void Awake() {
        base.Awake();

        UIEventListener.Get(fbBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(emailBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(phoneBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;

    }

    public override void Start() {
        base.Start();
    }


    /// <summary>
    /// InitBaseWindow clears expectedRunnable, which lets the not now, JustHide and Back guards
    /// accept a hide again.
    /// </summary>
    private void InitWindow() {
        InitBaseWindow();

        InitWindowText();

        UpdateInfo();
    }


    /// <summary>
    /// Reads the account afresh each time and is public, so it can run again while the window is
    /// open.
    /// </summary>
    public void UpdateInfo() {
        Account account = GameData.Instance().playerData.account;


        if (account.IsNotBindAnyThirdAct()) {
            titleLabel.text = I18NUtil.GetValue("setting_window_unsecured_act");

            NGUITools.SetActive(unSecuredSprite.gameObject, true);
            NGUITools.SetActive(securedSprite.gameObject, false);
        }
        else {
            titleLabel.text = I18NUtil.GetValue("setting_window_secured_act");

            NGUITools.SetActive(unSecuredSprite.gameObject, false);
            NGUITools.SetActive(securedSprite.gameObject, true);
        }


        // Each field's IsFinishBind result picks disable, which turns the button off and shows its
        // flag, or enable, which does the opposite.
        if (Account.IsFinishBind(account.social_id)) {
            SetBindTypeDisable(fbBtnGo, fbBtnBg, fbBindSprite);
        }
        else {
            SetBindTypeEnable(fbBtnGo, fbBtnBg, fbBindSprite);
        }

        if (Account.IsFinishBind(account.mail_addr)) {
            SetBindTypeDisable(emailBtnGo, emailBtnBg, emailBindSprite);
        }
        else {
            SetBindTypeEnable(emailBtnGo, emailBtnBg, emailBindSprite);
        }

        if (Account.IsFinishBind(account.phone_no)) {
            SetBindTypeDisable(phoneBtnGo, phoneBtnBg, phoneBindSprite);
        }
        else {
            SetBindTypeEnable(phoneBtnGo, phoneBtnBg, phoneBindSprite);
        }
    }

    /// <summary>
    /// Turns the button's collider on through NGUIUtil and hides the bind flag; bgSprite is passed
    /// but not touched.
    /// </summary>
    private void SetBindTypeEnable(GameObject btnGo, UISprite bgSprite, UISprite flagSprite) {
        NGUIUtil.SetBtnEnable(btnGo.collider);
        NGUITools.SetActive(flagSprite.gameObject, false);

    }
    private void SetBindTypeDisable(GameObject btnGo, UISprite bgSprite, UISprite flagSprite) {
        NGUIUtil.SetBtnDisable(btnGo.collider);
        NGUITools.SetActive(flagSprite.gameObject, true);
    }

    private void InitWindowText() {
        descLabel.text = I18NUtil.GetValue("link_third_account_menu_window_desc");

        fbBtnLabel.text = I18NUtil.GetValue("btn_add_facebook");
        emailBtnLabel.text = I18NUtil.GetValue("btn_add_email");
        phoneBtnLabel.text = I18NUtil.GetValue("btn_add_phone");
        notNowBtnLabel.text = I18NUtil.GetValue("btn_not_now");

        commingSoonLabel.text = I18NUtil.GetValue("setting_comming_soon");
    }

    public void Show() {
        if (IsShowAble()) {
            // BaseShow runs first so the state is appearing and the overlay blocks touches while
            // texts and buttons are filled.
            BaseShow();

            InitWindow();
            PlayWindowShowAnim();
        }
    }

    public void Hide() {
        // Does nothing unless the window is appearing or shown.
        if (IsHideAble()) {

            BaseHide();
            PlayWindowHideAnim();
        }
    }


    private void PlayWindowShowAnim() {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);
    }

    private void OnFinishWindowShowAnim() {
        OnFinishAppearing();
    }


    private void PlayWindowHideAnim() {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
    }

    private void OnFinishWindowHideAnim() {
        OnFinishDisappearing();
    }


    public void OnClickBtnGo(GameObject go) {
        if (go == fbBtnGo) {
            // The bind status is checked again on click, so a bound field does nothing even if its
            // button is still enabled.
            Account account = GameData.Instance().playerData.account;
            bool isBindFb = Account.IsFinishBind(account.social_id);
            if (!isBindFb) {
                Platform.Instance().FacebookLink(LinkThirdActLoginFacebookCallBack);
            }
        }
        else if (go == emailBtnGo) {
            Account account = GameData.Instance().playerData.account;
            bool isBindEmail = Account.IsFinishBind(account.mail_addr);
            if (!isBindEmail) {
                MainSceneWindowManager.instance.inputEmailWindow.Show(true);
            }
        }
        else if (go == phoneBtnGo) {
            Account account = GameData.Instance().playerData.account;
            bool isBindPhone = Account.IsFinishBind(account.phone_no);
            if (!isBindPhone) {
                MainSceneWindowManager.instance.inputPhoneNumberWindow.Show(true);
            }
        }
        else if (go == notNowBtnGo) {
            // A non-null callback means a hide is already pending, so repeat taps are ignored.
            if (expectedRunnable == null) {
                expectedRunnable = NullExpectedRunnable;

                Hide();
            }
        }
    }


    //登录请求
    public void LinkThirdActLoginFacebookCallBack(string fbId, string fbToken) {
        // An empty id or token counts as a failed login and shows a retry message instead of
        // sending anything.
        if (string.IsNullOrEmpty(fbId) || string.IsNullOrEmpty(fbToken)) {
            string tipTitleStr = I18NUtil.GetValue("login_fb_err_title");
            string tipMsgStr = I18NUtil.GetValue("login_fb_err_content");
            string btnContentStr = I18NUtil.GetValue("btn_try_again");

            MainSceneWindowManager.instance.confirmWindow.Show(tipTitleStr, tipMsgStr, btnContentStr);
        }
        else {
            // The waiting window is shown with the link request's message code before the request
            // goes out.
            MainSceneWindowManager.instance.waitingServerRespWindow.Show((int)MessageCode.cs_link_third_account_req);

            NetMgr.Instance().SendMsgHandle.LinkThirdAccountRequest(0, 0, fbId, fbToken);
        }
    }


    /// <summary>
    /// Same guarded hide as the not now button, for callers outside the window.
    /// </summary>
    public void JustHide() {
        if (expectedRunnable == null) {
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }

    public override void Back() {
        // IsWindowTouchable is true only after OnFinishAppearing removes the overlay, so Back is
        // ignored during the show animation or a pending hide.
        if (IsWindowTouchable() && expectedRunnable == null) {
            base.Back();

            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }
}
