/*
 * Drives a popup for entering a numeric verification code sent to the phone or email in a
 * CCThirdAccountItem, in link or restore mode depending on which Show method is called. Showing
 * stores the item, displays its Id, picks phone or email wording from its Type and plays the open
 * tweens. The secure button requires a non-empty code, then sends a link or restore request with
 * the item's type, sub-type, Id and code. It locks input with animated dots until OnReceiveResp
 * unlocks it. Exits store a follow-up in expectedRunnable before hiding, and its null check lets
 * only the first exit through.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.golf.proto;

public class InputIdtyCodeWindow : BaseWindow
{
    /// <summary>
    /// Codes are at most 8 characters, enforced both by characterLimit and in OnValidateText.
    /// </summary>
    public const int idty_code_max_len = 8;

    /// <summary>
    /// Suffix states for the secure label: none is plain text, and one to three append that many
    /// spaced dots.
    /// </summary>
    private const int none_dot = 0;
    private const int one_dot = 1;
    private const int two_dot = 2;
    private const int three_dot = 3;

    public Transform animNodeTf;
    public UIWidget blackBgWd;

    public UILabel titleLabel;

    public UILabel receiverKeyLabel;
    public UILabel receiverValueLabel;  // phone  or  email

    public UILabel idtyCodeKeyLabel;
    public UILabel idtyCodeValueLabel;   // 内嵌在 UIInput 中

    public GameObject idtyInputAreaGo;     // 覆盖在 idtyCodeValueLabel 的一个看不见的 collider
    public GameObject secureBtnGo;
    /// <summary>
    /// Public, but Awake overwrites it with the sprite found on secureBtnGo.
    /// </summary>
    public UISprite secureBtnBgSprite;
    public UILabel secureLabel;
    public UILabel tipOneLabel;

    public GameObject notNowBtnGo;
    public UILabel notNowLabel;

    public GameObject tryAgainBtnGo;
    public UILabel tryAgainLabel;

    // UIInput 是 NGUI 自带的
    // 上面的 idtyValueLabel 其实 UIInput 中 textLabel
    public UIInput uiInput;

    /// <summary>
    /// The account the code was sent to. It is set on every show and read when sending, when
    /// choosing labels and when returning to the input window.
    /// </summary>
    CCThirdAccountItem ccThirdAccountItem;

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
    /// Kept by HideToShowLinkAccountSuc so the success dialog can show its Id.
    /// </summary>
    CCThirdAccountItem linkSucThirdActItem;

    protected override void Awake()
    {
        base.Awake();

        // The three buttons share OnClickBtnGo, which branches on the clicked GameObject;
        // idtyInputAreaGo gets no handler here and is only toggled while sending.
        UIEventListener.Get(secureBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(tryAgainBtnGo).onClick = OnClickBtnGo;
        secureBtnBgSprite = secureBtnGo.GetComponent<UISprite>();

        // 手动能输入类型的规则
        uiInput.keyboardType = UIInput.KeyboardType.NumberPad;
        // NumberPad only affects the on-screen keyboard; with NGUI validation off, the digit test
        // in OnValidateText is what blocks other characters, for example from a hardware keyboard.
        uiInput.validation = UIInput.Validation.None;
        uiInput.characterLimit = idty_code_max_len;

        // 定制输入  !!!
        uiInput.onValidate = OnValidateText;
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// Called on each show after BaseShow; the item must be non-null because its Id is read
    /// immediately, and the mode must be set before InitWindowText reads it.
    /// </summary>
    void InitWindow(bool isBind, CCThirdAccountItem ccThirdAccountItem)
    {
        InitBaseWindow();

        isBindThirdAccount = isBind;
        this.ccThirdAccountItem = ccThirdAccountItem;
        receiverValueLabel.text = ccThirdAccountItem.Id;
        uiInput.value = string.Empty;      // 隐藏的 textLabel

        InitWindowText();
    }

    void InitWindowText()
    {
        if (isBindThirdAccount)
        {
            titleLabel.text = I18NUtil.GetValue("input_idty_window_link_title");
        }
        else
        {
            titleLabel.text = I18NUtil.GetValue("input_idty_window_recover_title");
        }

        // Only the phone type gets phone wording; any other type falls through to the email
        // wording.
        if (ccThirdAccountItem.Type == (int)CCThirdAccountType.__TypePhone)
        {
            receiverKeyLabel.text = I18NUtil.GetValue("input_idty_window_phone_desc");
            tipOneLabel.text = I18NUtil.GetValue("input_idty_window_phone_tip");
        }
        else
        {
            receiverKeyLabel.text = I18NUtil.GetValue("input_idty_window_email_desc");
            tipOneLabel.text = I18NUtil.GetValue("input_idty_window_email_tip");
        }

        idtyCodeKeyLabel.text = I18NUtil.GetValue("input_idty_code_key");
        
        secureLabel.text = I18NUtil.GetValue("input_idty_window_btn_secure");
        notNowLabel.text = I18NUtil.GetValue("btn_not_now");
        tryAgainLabel.text = I18NUtil.GetValue("btn_resend");

        // Placeholder that UIInput shows while no code has been typed.
        uiInput.defaultText = I18NUtil.GetValue("input_idty_code_default");
    }

    // isBind 用于区分 Bind 啊 还是 Recover
    public void ShowWithBindThirdAccount(CCThirdAccountItem ccThirdAccountItem)
    {
        // Opens in link mode; ShowWithRestoreAccount follows the same path with the mode flag
        // false.
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(true, ccThirdAccountItem);
            PlayWindowShowAnim();
        }
    }

    public void ShowWithRestoreAccount(CCThirdAccountItem ccThirdAccountItem)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(false, ccThirdAccountItem);
            PlayWindowShowAnim();
        }
    }

    /// <summary>
    /// Every exit in this class sets expectedRunnable before calling this, and the hide tweens run
    /// only if IsHideAble allows.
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
    // 定时触发逻辑
    void Update()
    {
        UpdateSendText();
    }

    /// <summary>
    /// While sending, the secure button is greyed every frame and the dots step every 0.8 s: one at
    /// send, two after 0.8 s, three after 1.6 s, and one again after 2.4 s.
    /// </summary>
    void UpdateSendText()
    {
        if (isSendingMsg)
        {
            secureBtnBgSprite.color = NGUIUtil.greyColor;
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
    /// Rebuilds the label from the localized secure text each time, so dots never accumulate; for
    /// example, state three gives the secure text plus " . . .".
    /// </summary>
    void SetSendingText(int textState)
    {
        sendingTextState = textState;

        string sendStr = I18NUtil.GetValue("input_idty_window_btn_secure");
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
        secureLabel.text = sendStr;
    }

    bool IsUpdateByFixedTime()
    {
        timeAccu += Time.deltaTime;
        if (timeAccu >= 0.5f)
        {
            timeAccu = 0f;
            return true;
        }

        return false;
    }

    // 定制输入
    public char OnValidateText(string text, int charIndex, char addedChar)
    {
        // 不能超限输入
        if(charIndex >= idty_code_max_len)
        {
            // '\0' makes UIInput discard the character; index 8 would be a ninth digit.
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
    /// char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9, so digits from other
    /// scripts also pass.
    /// </summary>
    static bool IsCharValid(char c)
    {
        // Code 验证码
        if (char.IsDigit(c))
        {
            return true;
        }

        return false;
    }

    // 本地验证
    bool CheckCodeLocal()
    {
        // Only emptiness is checked locally; a code shorter than 8 digits is still sent as typed.
        if (string.IsNullOrEmpty(uiInput.value))
        {
            String title = I18NUtil.GetValue("idty_code_error_title");
            String content = I18NUtil.GetValue("idty_code_len_error_content");
            String okBtnStr = I18NUtil.GetValue("btn_try_again");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, okBtnStr, null, null);
            return false;
        }

        return true;
    }

    // 阻碍信息返回处理
    public void OnReceiveResp()
    {
        // Unlocks the code input and secure button and restores the plain label; the window stays
        // open.
        SetSendEnable();
    }

    public void HideToShowLinkAccountSuc(CCThirdAccountItem linkSucThirdActItem)
    {
        // Ignored if an exit is already pending, so the stored item cannot be replaced by a later
        // call.
        if (expectedRunnable == null)
        {
            this.linkSucThirdActItem = linkSucThirdActItem;
            expectedRunnable = ToLinkAccountSucWindow;

            Hide();
        }
    }

    void ToLinkAccountSucWindow()
    {
        string title = I18NUtil.GetValue("link_third_account_suc_title");
        // The Id is passed as a format argument for the content.
        string content = I18NUtil.GetValue("link_third_account_suc_content", this.linkSucThirdActItem.Id);
        MainSceneWindowManager.instance.confirmWindow.Show(title, content, null, null);
    }

    /// <summary>
    /// This and the two recover variants below store the caller's action unchanged; the window
    /// supplies only the hide and the pending-exit guard.
    /// </summary>
    public void HideToShowLinkAccountError(Action errLinkAccountAction)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = errLinkAccountAction;

            Hide();
        }
    }

    public void HideToShowRecoverAccountSucWindow(Action action)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = action;

            Hide();
        }
    }

    public void HideToShowRecoverActErrorWindow(Action action)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = action;

            Hide();
        }
    }

    // 异步请求时操作
    //==========================================================================
    void SetSending()
    {
        // Disables the input area collider and the secure button, and starts the dot cycle at one
        // dot with a fresh timer.
        isSendingMsg = true;

        idtyInputAreaGo.GetComponent<Collider>().enabled = false;
        NGUIUtil.SetBtnDisable(secureBtnGo.GetComponent<Collider>());

        SetSendingText(one_dot);
        sendingTime = 0.0f;
    }

    void SetSendEnable()
    {
        // sendingTextState is set here and again by SetSendingText, which leaves the plain secure
        // label.
        isSendingMsg = false;

        idtyInputAreaGo.GetComponent<Collider>().enabled = true;
        NGUIUtil.SetBtnEnable(secureBtnGo.GetComponent<Collider>());

        sendingTextState = none_dot;
        SetSendingText(none_dot);
    }

    //===========================================================================
    // UI 事件处理
    // 
    //============================================================================
    public void OnClickBtnGo(GameObject go)
    {
        if (go == secureBtnGo)
        {
            if (isSendingMsg)
            {
                return;
            }

            // A failed check shows a dialog and sends nothing, leaving the button usable.
            if (CheckCodeLocal())
            {
                // Bind  or  Recover
                // 发送 Code 请求
                if (isBindThirdAccount)
                {
                    // Link and restore requests take the same arguments; the mode chosen at show
                    // time decides which one goes out.
                    NetMgr.Instance().SendMsgHandle.LinkThirdAccountRequest(ccThirdAccountItem.Type, ccThirdAccountItem.SubType, ccThirdAccountItem.Id, uiInput.value);
                }
                else
                {
                    NetMgr.Instance().SendMsgHandle.RestoreAccountRequest(ccThirdAccountItem.Type, ccThirdAccountItem.SubType, ccThirdAccountItem.Id, uiInput.value);
                }

                // Locks only after a request is issued; from here isSendingMsg blocks every button
                // branch until OnReceiveResp.
                SetSending();
            }
        }
        else if (go == notNowBtnGo)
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
        else if (go == tryAgainBtnGo)
        {
            // Try-again is blocked while sending or when an exit is pending; otherwise it queues
            // ToInputActWindow and hides.
            if (isSendingMsg)
            {
                return;
            }

            if (expectedRunnable == null)
            {
                expectedRunnable = ToInputActWindow;

                Hide();
            }
        }
    }

    // 实际操作的 方法
    //========================================================================
    void ToInputActWindow()
    {
        // Reopens the phone window for phone items and the email window for every other type,
        // keeping the same link or restore mode so a new code can be requested.
        if (ccThirdAccountItem.Type == (int)CCThirdAccountType.__TypePhone)
        {
            MainSceneWindowManager.instance.inputPhoneNumberWindow.Show(isBindThirdAccount);
        }
        else
        {
            MainSceneWindowManager.instance.inputEmailWindow.Show(isBindThirdAccount);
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
        // already pending; NullExpectedRunnable marks a plain close.
        if (!isSendingMsg && IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();
            expectedRunnable = NullExpectedRunnable;

            Hide();
        }
    }
}
