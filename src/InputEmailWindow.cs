/*
 * Drives a popup where the player types an email address to link a third-party account or to
 * recover one, depending on the flag passed to Show. Show resets the input and send state, fills
 * the labels from I18NUtil for that mode and plays the frame and dark-background tweens. Pressing
 * send runs a local format check. If it passes, the window sends a third-token request and locks
 * the input and button, with an animated dot suffix, until OnReceiveResp unlocks them. Response
 * handlers call the HideTo... methods, which set expectedRunnable and hide; its null check lets
 * only the first exit request through.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.golf.proto;

public class InputEmailWindow : BaseWindow
{

    /// <summary>
    /// Maximum characters accepted, applied both as UIInput.characterLimit and again inside
    /// OnValidateText.
    /// </summary>
    public const int email_max_len = 50;

    /// <summary>
    /// States of the animated suffix on the send label: none shows the plain text, and one to three
    /// append that many spaced dots.
    /// </summary>
    private const int none_dot = 0;
    private const int one_dot = 1;
    private const int two_dot = 2;
    private const int three_dot = 3;

    public Transform animNodeTf;
    public UIWidget blackBgWd;

    public UILabel titleLabel;
    public UILabel descLabel;

    public UILabel emailKeyLabel;
    public UILabel emailValueLabel;   // 内嵌在 UIInput 中

    public GameObject inputAreaGo;     // 覆盖在 emailValueLabel 的一个看不见的 collider
    public UILabel tipOneLabel;
    public UILabel tipTwoLabel;

    public GameObject notNowBtnGo;
    public UILabel notNowLabel;

    public GameObject sendBtnGo;
    /// <summary>
    /// Background of the send button, looked up in Awake and re-greyed every frame while a request
    /// is outstanding.
    /// </summary>
    UISprite sendBgSprite;
    public UILabel sendLabel;

    // UIInput 是 NGUI 自带的
    // 上面的 emailValueLabel 其实 UIInput 中 textLabel
    public UIInput uiInput;

    // 发送信息中声明
    // Window 不关闭 发送Btn 不可点击 等待回复信息：发送中
    bool isSendingMsg;
    // Bind 还是 Recover
    bool isBindThirdAccount;

    /// <summary>
    /// Seconds accumulated since the last dot step; reset on each step and when sending starts.
    /// </summary>
    float sendingTime = 0.0f;

    // 1 .     2 . .    3 . . .
    int sendingTextState = none_dot;

    float timeAccu = 0.0f;

    /// <summary>
    /// Kept by HideToShowAccountUsedWindow so ToAccountUsedWindow can pass it to the account-used
    /// window.
    /// </summary>
    CCSimpleUserData toActUsedWindowSUserData;

    /// <summary>
    /// Kept by HideToInputIdtyWindow so ToInputIdtyWindow can hand it to the code-entry window.
    /// </summary>
    CCThirdAccountItem thirdActItem;

    protected override void Awake()
    {
        base.Awake();

        // All three colliders share one click handler, which tells them apart by GameObject; a
        // click on the input area matches no branch and does nothing there.
        UIEventListener.Get(inputAreaGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(sendBtnGo).onClick = OnClickBtnGo;
        sendBgSprite = sendBtnGo.GetComponent<UISprite>();

        // 手动能输入类型的规则
        uiInput.keyboardType = UIInput.KeyboardType.EmailAddress;
        // Built-in validation is off, so OnValidateText alone decides which typed characters are
        // kept.
        uiInput.validation = UIInput.Validation.None;
        uiInput.characterLimit = email_max_len;

        // 定制输入
        uiInput.onValidate = OnValidateText;
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Runs on every Show. It sets the mode before InitWindowText reads it, empties the typed value
    /// and clears any sending lock left from an earlier showing.
    /// </summary>
    void InitWindow(bool isBindThirdAct)
    {
        InitBaseWindow();

        isBindThirdAccount = isBindThirdAct;
        uiInput.value = string.Empty;   // 隐藏的 textLabel
        SetSendEnable();

        InitWindowText();
    }

    void InitWindowText()
    {
        if (isBindThirdAccount)
        {
            titleLabel.text = I18NUtil.GetValue("input_email_window_link_title");
            descLabel.text = I18NUtil.GetValue("input_email_window_link_desc");
        }
        else
        {
            titleLabel.text = I18NUtil.GetValue("input_email_window_recover_title");
            descLabel.text = I18NUtil.GetValue("input_email_window_recover_desc");
        }

        emailKeyLabel.text = I18NUtil.GetValue("input_email_key");
        tipOneLabel.text = I18NUtil.GetValue("safe_tip_one");
        tipTwoLabel.text = I18NUtil.GetValue("safe_tip_two");
        notNowLabel.text = I18NUtil.GetValue("btn_not_now");
        sendLabel.text = I18NUtil.GetValue("btn_send");

        // Placeholder that UIInput shows while the value is empty.
        uiInput.defaultText = I18NUtil.GetValue("input_email_key");
    }

    // isBind 用于区分 Bind 啊 还是 Recover
    public void Show(bool isBindThirdAct)
    {
        // If IsShowAble refuses, nothing is reset, so mode and text change only when the window
        // actually opens.
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(isBindThirdAct);
            PlayWindowShowAnim();
        }
    }

    /// <summary>
    /// Every exit path in this class sets expectedRunnable before calling this, and the hide tweens
    /// play only if IsHideAble allows.
    /// </summary>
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
        // OnFinishWindowShowAnim is passed as the frame tween's callback and reports
        // OnFinishAppearing; the hide path mirrors this with OnFinishDisappearing.
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);
        DoTweenUtil.BlackBgShowTween(blackBgWd, false);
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
    // 基本操作的 Code
    //========================================================================
    bool IsUpdateByFixedTime()
    {
        timeAccu += Time.deltaTime;
        if(timeAccu >= 0.5f)
        {
            timeAccu = 0f;
            return true;
        }

        return false;
    }

    void Update()
    {
        UpdateSendText();
    }

    /// <summary>
    /// While sending, the button is re-greyed every frame and the dots advance every 0.8 s of
    /// accumulated frame time: one dot at send, two at 0.8 s, three at 1.6 s, then one again at 2.4
    /// s. The none state has no case, so the cycle only runs once SetSendingState has set one dot.
    /// </summary>
    void UpdateSendText()
    {
        if (isSendingMsg)
        {
            sendBgSprite.color = NGUIUtil.greyColor;
            sendingTime += Time.deltaTime;
            if (sendingTime >= 0.8f)
            {
                sendingTime = 0.0f;
                switch (sendingTextState)
                {
                    case one_dot:
                        SetSendingText(two_dot);
                        break;
                    case two_dot:
                        SetSendingText(three_dot);
                        break;
                    case three_dot:
                        SetSendingText(one_dot);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the label from the localized send text on each call instead of appending to the
    /// current text, so dots never pile up; for example, state two gives the send text plus " . .".
    /// </summary>
    void SetSendingText(int textState)
    {
        sendingTextState = textState;

        string sendStr = I18NUtil.GetValue("btn_send");
        switch (textState)
        {
            case none_dot:
                break;
            case one_dot:
                sendStr += " .";
                break;
            case two_dot:
                sendStr += " . .";
                break;
            case three_dot:
                sendStr += " . . .";
                break;
        }
        sendLabel.text = sendStr;
    }
    
    // 只有是本地验证 才需要
    //=====================================================================
    // 定制输入
    public char OnValidateText(string text, int charIndex, char addedChar)
    {
        // 不能超限输入
        if (charIndex >= email_max_len)
        {
            // Returning '\0' makes NGUI's UIInput drop the typed character; an index of 50 or more
            // means the text is already full.
            return '\0';
        }

        if (IsCharValid(addedChar))
        {
            return addedChar;
        }
        else
        {
            return '\0';
        }
    }

    /// <summary>
    /// Accepts every character, so input is limited only by length; the address shape is checked
    /// later by CheckMailAdrLocal.
    /// </summary>
    static bool IsCharValid(char c)
    {
        return true;
    }
    
    //===========================================================================
    // UI 事件处理
    // 
    //============================================================================
    public void OnClickBtnGo(GameObject go)
    {
        // Not-now is ignored while a request is outstanding or when another exit is already
        // pending.
        if (go == notNowBtnGo)
        {
            if (isSendingMsg)
            {
                return;
            }

            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;

                Hide();
            }
        }
        else if (go == sendBtnGo)
        {
            if (isSendingMsg)
            {
                return;
            }

            if (CheckMailAdrLocal())
            {
                // The request carries the bind/recover flag, the email account type, 0, the label
                // text as the address and an empty string. The lock is set only after the call, so
                // a failed local check leaves the button usable.
                NetMgr.Instance().SendMsgHandle.GetThirdTokenRequest(isBindThirdAccount, (int)CCThirdAccountType.__TypeEmail, 0, emailValueLabel.text, string.Empty);
                SetSendingState();
            }
        }
    }

    /// <summary>
    /// Disables the input area collider and the send button so neither can be clicked until
    /// OnReceiveResp calls SetSendEnable, and restarts the dot timer at one dot.
    /// </summary>
    void SetSendingState()
    {
        isSendingMsg = true;
        inputAreaGo.GetComponent<Collider>().enabled = false;
        NGUIUtil.SetBtnDisable(sendBtnGo.GetComponent<Collider>());

        SetSendingText(one_dot);
        sendingTime = 0.0f;
    }

    void SetSendEnable()
    {
        isSendingMsg = false;
        inputAreaGo.GetComponent<Collider>().enabled = true;
        NGUIUtil.SetBtnEnable(sendBtnGo.GetComponent<Collider>());

        sendingTextState = none_dot;
        SetSendingText(none_dot);
    }

    // True 检测合法
    bool CheckMailAdrLocal()
    {
        if(!emailValueLabel.text.Contains("@") || !emailValueLabel.text.Contains("."))
        {
            String title = I18NUtil.GetValue("email_adr_error_title");
            String content = I18NUtil.GetValue("email_adr_error_content");
            String okBtnStr = I18NUtil.GetValue("btn_try_again");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, okBtnStr, null, null);
            return false;
        }

        // Rejects an address equal to the player's current account email, using its own dialog.
        if (GameData.Instance().playerData.account.IsSameEmail(emailValueLabel.text))
        {
            String title = I18NUtil.GetValue("no_recover_same_account_title");
            String content = I18NUtil.GetValue("no_recover_same_account_content");
            String okBtnStr = I18NUtil.GetValue("ok_btn");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, okBtnStr, null, null);
            return false;
        }

        return true;
    }

    // 阻碍信息返回处理
    public void OnReceiveResp()
    {
        // Unlocks the input and restores the plain send label; the window stays open.
        SetSendEnable();
    }

    public void HideToShowAccountUsedWindow(CCSimpleUserData sUserData)
    {
        // Ignored if an exit is already pending, so the stored user data cannot be overwritten by
        // a later call.
        if(expectedRunnable == null)
        {
            toActUsedWindowSUserData = sUserData;
            expectedRunnable = ToAccountUsedWindow;

            Hide();
        }   
    }

    void ToAccountUsedWindow()
    {
        MainSceneWindowManager.instance.accountUsedWindow.Show(toActUsedWindowSUserData);
    }

    public void HideToInputIdtyWindow(bool isBindAct, CCThirdAccountItem thirdActItem)
    {
        // Acts only if the response's mode matches the mode this window was opened in and no exit
        // is pending.
        if(isBindAct == this.isBindThirdAccount && expectedRunnable == null)
        {
            this.thirdActItem = thirdActItem;
            expectedRunnable = ToInputIdtyWindow;

            Hide();
        }
    }

    void ToInputIdtyWindow()
    {
        // Picks the code window's bind or restore entry using the mode fixed at Show time.
        if (isBindThirdAccount)
        {
            MainSceneWindowManager.instance.inputIdtyCodeWindow.ShowWithBindThirdAccount(thirdActItem);
        }
        else
        {
            MainSceneWindowManager.instance.inputIdtyCodeWindow.ShowWithRestoreAccount(thirdActItem);
        }
    }

    /// <summary>
    /// Stores the caller's action as the follow-up, but only when no exit is pending.
    /// </summary>
    public void HideToShowErrorCode(Action action)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = action;

            Hide();
        }
    }

    // 就 简单的 Hide 没有操作
    public void JustHide()
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }

    public override void Back()
    {
        // Back is ignored while sending, while the window is not touchable, or when an exit is
        // already pending; NullExpectedRunnable marks an exit with no follow-up.
        if (!isSendingMsg && IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }
}
