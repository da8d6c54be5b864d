/*
 * Collects a phone number and its international dialling code, then asks the server for a
 * third-party token for that number. The request either links the number to the current account or
 * recovers an account, depending on the mode passed to Show. Show resets all state and text, takes
 * the dialling code from the platform country, and sizes a wrap-content drop-down list of every
 * dialling code. While a send is pending, the input, the send button, "not now" and Back are
 * locked, and the button label animates with dots until OnReceiveResp unlocks them. The HideTo...
 * methods store a follow-up in expectedRunnable and hide, but do nothing while one is already
 * stored.
 */
using System;
using UnityEngine;
using com.golf.proto;

/// <summary>
/// 输入手机号窗口
/// </summary>
public class InputPhoneNumberWindow : BaseWindow
{
    //小数点的个数
    private const int none_dot = 0 ;    //无
    private const int one_dot = 1 ;     //一个点
    private const int two_dot = 2 ;     //两个点
    private const int three_dot = 3;    //三个点
    /// <summary>
    /// Used as the input's characterLimit, as the index cut-off in OnValidateText, and as the upper
    /// length bound in LocalCheckPhoneNumRight.
    /// </summary>
    private const int phone_no_max_num = 15;    //手机号最大长度为15

    //功能动画
    public Transform animNodeTf;
    public UIWidget blackBgWd;

    public UILabel titleLabel;
    public UILabel descLabel;

    //输入手机号
    public UILabel regionCodeKeyLabel;
    public UILabel regionCodeValueLabel;    //国家代码
    public GameObject popBtnGo;
    public UIInput phoneCodeInput;
    public UILabel phoneCodeKeyLabel;       //手机号码
    public UILabel phoneCodeValueLabel;
    public GameObject phoneInputAreaBtnGo;      //输入只能的点击区域

    //提示
    public UILabel tipOneLabel;
    public UILabel tipTwoLabel;

    //暂时不输入
    public GameObject notNowBtnGo;
    public UILabel notNowLabel;     //暂时不输入

    //发送验证码
    public GameObject sendBtnGo;   //发送按钮
    /// <summary>
    /// Taken from sendBtnGo in Awake, and tinted grey on every frame while a send is pending.
    /// </summary>
    private UISprite sendBgSprite;     //发送按钮的背景
    public UILabel sendMsgLabel;    //发送按钮文本

    //选择国家代码弹出框
    public GameObject popContentGo;     //国家代码选择列表框
    public UIScrollView scrollView;     //UIScrollView滚动列表
    public GameObject itemContainer;        //item容器
    /// <summary>
    /// Taken from itemContainer in Awake; its index range is set again on every show in InitWindow.
    /// </summary>
    private UIWrapContentEx wrapContentEx;      //wrapContent
    /// <summary>
    /// Created in Awake next to itemContainer, and sized by UpdateAllItemRect to the height of
    /// every dialling-code item, not just the pooled ones.
    /// </summary>
    private UIWidget allItemRectWidget;     //整个仿UIScrollView功能

    /// <summary>
    /// Set from a successful send click until OnReceiveResp; while set, sending again, "not now"
    /// and Back are all ignored.
    /// </summary>
    private bool isSendingMsg;      //是否正在发送验证码

    private bool isBindThirdAccount = false;    //如果是绑定第三方账户

    //发送按钮状态
    private float sendingTime;     //发送验证码时时间，做动态文本效果时需要
    /// <summary>
    /// Holds one of the dot constants; none_dot means idle, and UpdateSendText leaves the label
    /// alone in that state.
    /// </summary>
    private int sendingTextState;   //发送按钮的文本状态

    //手机号，国家代码
    private IDDCfgData iddCfgData;
    /// <summary>
    /// Accumulator used only by IsUpdateByFixedTime.
    /// </summary>
    private float timeAccu;     //时间累计
    /// <summary>
    /// Kept from HideToShowAccountUsedWindow until ToAccountUsedWindow reads it.
    /// </summary>
    private CCSimpleUserData toActUsedWindowSUserData;      //手机号使用过了要跳转的页面数据
    /// <summary>
    /// Kept from HideToInputIdtyWindow until ToInputIdtyWindow reads it.
    /// </summary>
    private CCThirdAccountItem thirdActItem;                //跳转出生年月日和身份证号大网页的数据

    protected override void Awake()
    {
        base.Awake();

        // All three buttons share one handler, which tells them apart by comparing the clicked
        // object.
        UIEventListener.Get(popBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(sendBtnGo).onClick = OnClickBtnGo;

        wrapContentEx = itemContainer.GetComponent<UIWrapContentEx>();
        wrapContentEx.onInitializeItem = OnInitializeItem;

        // Parented to itemContainer's parent, so it is a sibling of the pooled items rather than
        // one of them.
        GameObject allItemRect = new GameObject("AllItemRect");
        NGUIUtil.InitAddChild(itemContainer.transform.parent.gameObject, allItemRect);
        allItemRectWidget = allItemRect.AddComponent<UIWidget>();
        allItemRectWidget.pivot = UIWidget.Pivot.Top;

        sendBgSprite = sendBtnGo.GetComponent<UISprite>();

        // Input is limited by the onValidate callback instead of the built-in validation: digits
        // only, at most phone_no_max_num characters, entered with a numeric keypad.
        phoneCodeInput.onValidate = OnValidateText;
        phoneCodeInput.keyboardType = UIInput.KeyboardType.NumberPad;
        phoneCodeInput.validation = UIInput.Validation.None;
        phoneCodeInput.characterLimit = phone_no_max_num;
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// 更新仿UIScrollView框
    /// </summary>
    private void UpdateAllItemRect()
    {
        allItemRectWidget.pivot = UIWidget.Pivot.Top;
        float scale = itemContainer.transform.localScale.y;     //放缩比
        // With a Top pivot, raising the widget by half a scaled item puts its top edge half an
        // item above the container's origin; for example, itemSize 60 at scale 1 gives 30.
        allItemRectWidget.transform.localPosition = itemContainer.transform.localPosition + new Vector3(0, wrapContentEx.itemSize / 2 * scale, 0);
        allItemRectWidget.transform.localScale = Vector3.one;
        allItemRectWidget.width = (int)scrollView.panel.width;
        // Covers the whole index range. With 200 codes the range is -199..0, so the height is 200
        // * itemSize * scale, for example 12000 for itemSize 60 at scale 1.
        allItemRectWidget.height = Mathf.RoundToInt((wrapContentEx.maxIndex - wrapContentEx.minIndex + 1) * wrapContentEx.itemSize * scale);
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitWindow(bool isBindThirdAct)
    {
        InitBaseWindow();

        isBindThirdAccount = isBindThirdAct;

        InitWindowText();

        // Clears any send left pending from an earlier showing: it unlocks the input and sets the
        // button label back to the plain send text.
        SetSendEnable();                //发送按钮的状态为可用
        NGUITools.SetActive(popContentGo, false);   //弹出列表隐藏
        SetPopBtnDown(true);

        // The default code comes from the device's country; OnClickRegionItem replaces it when the
        // user picks another.
        iddCfgData = IDDCfgData.FindCountry(Platform.country); //获取对应的国家code的国家国际长途代码
        regionCodeValueLabel.text = iddCfgData.desInDisplay;   //显示国家描述

        phoneCodeInput.value = string.Empty;   //输入框的内容为空

        // Indices run from -(count-1) up to 0, and OnInitializeItem turns them back into
        // 0..count-1 with Mathf.Abs; a list of 200 codes uses -199..0.
        wrapContentEx.Init(-(IDDCfgData.GetCount() - 1), 0);      //wrapContent初始化

        UpdateAllItemRect();    //更新仿UIScrollView框
    }

    /// <summary>
    /// 初始化窗口文本
    /// </summary>
    private void InitWindowText()
    {
        if (isBindThirdAccount)
        {
            titleLabel.text = I18NUtil.GetValue("input_phone_window_link_title");
            descLabel.text = I18NUtil.GetValue("input_phone_window_link_desc");
        }
        else
        {
            titleLabel.text = I18NUtil.GetValue("input_phone_window_recover_title");
            descLabel.text = I18NUtil.GetValue("input_phone_window_recover_desc");
        }

        regionCodeKeyLabel.text = I18NUtil.GetValue("input_region_code_key");
        phoneCodeKeyLabel.text = I18NUtil.GetValue("input_phone_key");

        tipOneLabel.text = I18NUtil.GetValue("safe_tip_one");
        tipTwoLabel.text = I18NUtil.GetValue("safe_tip_two");

        notNowLabel.text = I18NUtil.GetValue("btn_not_now");
        sendMsgLabel.text = I18NUtil.GetValue("btn_send");

        phoneCodeInput.defaultText = I18NUtil.GetValue("input_phone_key");
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    /// <param name="isBindThirdAct"></param>
    public void Show(bool isBindThirdAct)
    {
        if (IsShowAble())
        {
            BaseShow();

            InitWindow(isBindThirdAct);

            PlayWindowShowAnim();
        }
    }

    /// <summary>
    /// 写入窗口消失的方法，点击关闭按钮，执行Hide
    /// </summary>
    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }

    //窗口出现动画
    private void PlayWindowShowAnim()
    {
        // RebuildScrollView is handed to the frame tween so it can mark the clipped list panel
        // dirty.
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, RebuildScrollView, false);
        DoTweenUtil.BlackBgShowTween(blackBgWd, false);
    }

    //窗口出现动画播放完毕，窗口可以响应事件事件
    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    //窗口隐藏动画
    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, RebuildScrollView);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    //窗口消失动画播放完毕，窗口移除
    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    //重建ScrollView
    private void RebuildScrollView()
    {
        scrollView.panel.SetDirty();
    }

    /// <summary>
    /// 固定间隔执行
    /// </summary>
    /// <returns></returns>
    private bool IsUpdateByFixedTime()
    {
        // Fires at most once per 0.5 s. Any time past 0.5 s is discarded on reset, so a 0.7 s
        // frame fires once and the count restarts from 0.
        timeAccu += Time.deltaTime;
        if (timeAccu >= 0.5f)   //0.5秒执行一次
        {
            timeAccu = 0.0f;
            return true;
        }
        return false;
    }

    private void Update()
    {
        UpdateSendText();
    }

    /// <summary>
    /// 更新文本
    /// </summary>
    private void UpdateSendText()
    {
        if (isSendingMsg)   //如果正在发送验证码
        {
            // Reapplied on every frame for as long as a send is pending.
            sendBgSprite.color = NGUIUtil.greyColor;     //发送验证码按钮呈灰色不可点击状态

            sendingTime += Time.deltaTime;

            // The dots advance every 0.8 s: after SetSendingState shows one dot, the label shows
            // two at 0.8 s, three at 1.6 s and one again at 2.4 s.
            if (sendingTime >= 0.8f)      //0.8秒更改一次字符串说明
            {
                sendingTime = 0.0f;     //重新计时

                //发送验证码字符串按照动态文本方式改变
                switch (sendingTextState)
                {
                    case none_dot:      //根本没有发送数据
                        break;
                    case one_dot:       //一个点
                        SetSendingText(two_dot);
                        break;
                    case two_dot:       //两个点
                        SetSendingText(three_dot);
                        break;
                    case three_dot:     //三个点
                        SetSendingText(one_dot);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 设置发送验证码的文本状态
    /// </summary>
    /// <param name="textState"></param>
    private void SetSendingText(int textState)
    {
        // Storing the state here is what lets UpdateSendText pick the next step of the cycle.
        sendingTextState = textState;

        // The label is rebuilt from the plain send text every time, so dots never pile up.
        string sendingText = I18NUtil.GetValue("btn_send");      //发送验证码文本
        switch (textState)
        {
            case none_dot:      //没有发送验证码
                break;
            case one_dot:       //第一个点
                sendingText += " .";
                break;
            case two_dot:       //第二种状态
                sendingText += " . .";
                break;
            case three_dot:     //第三种状态
                sendingText += " . . .";
                break;
            default:
                break;
        }

        sendMsgLabel.text = sendingText;
    }

    /// <summary>
    /// 输入框代理验证输入框输入内容是否合法
    /// </summary>
    /// <param name="text">输入框当前内容</param>
    /// <param name="charIndex">当前输入的位置</param>
    /// <param name="addedChar">新添加的字符串</param>
    /// <returns>输入框不接受这个字符char.MinValue</returns>
    public char OnValidateText(string text, int charIndex, char addedChar)
    {
        // charIndex is where the character would go, so once 15 characters are typed any further
        // one is refused; returning char.MinValue tells UIInput to drop it.
        if (charIndex >= phone_no_max_num)  //位数达到15位
        {
            return char.MinValue;
        }

        if (IsCharValid(addedChar))     //再次验证是否为数字字符
        {
            return addedChar;
        }
        else
        {
            return char.MinValue;
        }
    }

    /// <summary>
    /// 是否为数字字符
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    private static bool IsCharValid(char c)
    {
        // Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9.
        if (Char.IsDigit(c))    //c是数字
        {
            return true;
        }
        return false;
    }

    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // The wrap-content indices are 0 or negative (see InitWindow), so the absolute value is
        // the row in the dialling-code table.
        int absIndex = Mathf.Abs(realIndex);
        PhoneRegionItemSc itemSc = go.GetComponent<PhoneRegionItemSc>();
        itemSc.UpdateInfo(absIndex);
    }

    /// <summary>
    /// 点击按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnClickBtnGo(GameObject go)
    {
        if (go == popBtnGo)
        {
            // Toggles the drop-down and flips the arrow to match; every time the list opens it
            // scrolls back to its start.
            if (popContentGo.activeSelf)    //国家代码列表显示状态
            {
                NGUITools.SetActive(popContentGo, false);       //列表关闭
                SetPopBtnDown(true);        //代码选择按钮箭头朝下
            }
            else    //国家代码列表关闭状态
            {
                NGUITools.SetActive(popContentGo, true);     //列表开启
                SetPopBtnDown(false);       //代码选择按钮箭头朝上
                scrollView.ResetPosition(); //列表恢复到0位置
            }
        }
        else if (go == notNowBtnGo)
        {
            if (isSendingMsg)   //正在发送不能点击
            {
                return;
            }

            // A hide is requested only while expectedRunnable is null; while a follow-up is
            // stored, further clicks do nothing.
            if (this.expectedRunnable == null)
            {
                this.expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == sendBtnGo)
        {
            if (isSendingMsg)       //正在发送，不能再点击发送了
            {
                return;
            }

            if (LocalCheckPhoneNumRight())        //检查正确性
            {
                // The number sent is the prefix from GetRealIDD followed directly by the typed
                // digits, with nothing between them.
                string iddNo = iddCfgData.GetRealIDD() + phoneCodeInput.value;
                NetMgr.Instance().SendMsgHandle.GetThirdTokenRequest(isBindThirdAccount, (int)CCThirdAccountType.__TypePhone, 0, iddNo, string.Empty);   //发送请求第三方平台Token请求
                // Locks the window right after the request is sent; OnReceiveResp or a new Show
                // unlocks it.
                SetSendingState();
            }
        }
    }

    /// <summary>
    /// 设置发送设置
    /// </summary>
    private void SetSendingState()
    {
        isSendingMsg = true;
        // Turning off the input area's collider stops the number from being edited while it is
        // being sent.
        phoneInputAreaBtnGo.collider.enabled = false;
        NGUIUtil.SetBtnDisable(sendBtnGo.collider);
        sendingTime = 0.0f;
        SetSendingText(one_dot);
    }

    /// <summary>
    /// 设置可以发送
    /// </summary>
    private void SetSendEnable()
    {
        isSendingMsg = false;
        phoneInputAreaBtnGo.collider.enabled = true;
        NGUIUtil.SetBtnEnable(sendBtnGo.collider);
        sendingTextState = none_dot;
        SetSendingText(none_dot);
    }

    /// <summary>
    /// 本地验证电话号码的正确性
    /// </summary>
    /// <returns></returns>
    private bool LocalCheckPhoneNumRight()
    {
        // Accepts 7 to 15 characters inclusive, so "123456" fails and "1234567" passes. Each
        // failure shows a confirm window and returns false, so no request is sent.
        if (phoneCodeInput.value.Length < 7 || phoneCodeInput.value.Length > phone_no_max_num)  //手机号长度不对
        {
            string title = I18NUtil.GetValue("phone_no_error_title");
            string content = I18NUtil.GetValue("phone_no_len_error_content");
            string confirmMsg = I18NUtil.GetValue("btn_try_again");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, confirmMsg, null, null);
            return false;
        }

        // Also rejects the number the current account already has, compared using the same
        // dialling prefix that would be sent.
        if (GameData.Instance().playerData.account.IsSamePhone(iddCfgData.GetRealIDD(),phoneCodeInput.value)) //电话相同
        {
            string title = I18NUtil.GetValue("no_recover_same_account_title");
            string content = I18NUtil.GetValue("no_recover_same_account_content");
            string confirmMsg = I18NUtil.GetValue("ok_btn");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, confirmMsg, null, null);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 设置下拉按钮方向
    /// </summary>
    /// <param name="isDown"></param>
    private void SetPopBtnDown(bool isDown)
    {
        if (isDown) //向下
        {
            // isDown sets a vertical flip and the up state sets none, so the unflipped sprite is
            // the up arrow.
            popBtnGo.GetComponent<UISprite>().flip = UISprite.Flip.Vertically;
        }
        else        //向上
        {
            popBtnGo.GetComponent<UISprite>().flip = UISprite.Flip.Nothing;
        }
    }

    /// <summary>
    /// 点击国家代码按钮，选择国家后进行的操作
    /// </summary>
    /// <param name="pData"></param>
    public void OnClickRegionItem(IDDCfgData pData)
    {
        // Changes only the stored code and its label; the typed number stays as it is.
        iddCfgData = pData;     //修改iddCfgData国家代码
        regionCodeValueLabel.text = iddCfgData.desInDisplay;    //修改国家代码显示
        NGUITools.SetActive(popContentGo, false);    //关闭显示国家代码的列表
        SetPopBtnDown(true);        //代码选择按钮箭头朝下
    }

    /// <summary>
    /// 无条件直接关闭
    /// </summary>
    public void JustHide()
    {
        // Unlike the "not now" button, this does not check isSendingMsg, so it closes even while a
        // send is pending.
        if (this.expectedRunnable == null)
        {
            this.expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    /// <summary>
    /// 收到手机发送验证码响应了
    /// </summary>
    public void OnReceiveResp()
    {
        // Restores the idle state: the input becomes editable, the button is enabled and the label
        // loses its dots.
        SetSendEnable();
    }

    /// <summary>
    /// 手机号，使用过了跳转工作
    /// </summary>
    /// <param name="sUserData"></param>
    public void HideToShowAccountUsedWindow(CCSimpleUserData sUserData)
    {
        if (this.expectedRunnable == null)
        {
            toActUsedWindowSUserData = sUserData;
            this.expectedRunnable = ToAccountUsedWindow;
            Hide();
        }
    }

    /// <summary>
    /// 跳转到账户使用过了的窗口
    /// </summary>
    private void ToAccountUsedWindow()
    {
        MainSceneWindowManager.instance.accountUsedWindow.Show(toActUsedWindowSUserData);
    }

    /// <summary>
    /// 隐藏到输入出生年月日页面
    /// </summary>
    /// <param name="isBindAct"></param>
    /// <param name="thirdActItem"></param>
    public void HideToInputIdtyWindow(bool isBindAct, CCThirdAccountItem thirdActItem)
    {
        // Acts only when the reply's mode matches this window's mode, so a reply for the other
        // flow (link versus recover) is ignored.
        if (isBindAct == isBindThirdAccount && this.expectedRunnable == null)
        {
            this.thirdActItem = thirdActItem;
            this.expectedRunnable = ToInputIdtyWindow;
            Hide();
        }
    }

    /// <summary>
    /// 登陆出生年月日和身份证的窗口
    /// </summary>
    private void ToInputIdtyWindow()
    {
        //出生年月日身份证的那个大网页
        if (isBindThirdAccount)
        {
            // Which identity page is opened follows the mode stored when the window was shown.
            MainSceneWindowManager.instance.inputIdtyCodeWindow.ShowWithBindThirdAccount(thirdActItem);
        }
        else
        {
            MainSceneWindowManager.instance.inputIdtyCodeWindow.ShowWithRestoreAccount(thirdActItem);
        }
    }

    /// <summary>
    /// 伪接口,界面消失后执行具体的操作
    /// </summary>
    public void HideToShowErrorCode(Action action)
    {
        if (this.expectedRunnable == null)
        {
            // Stores any action the caller supplies; like the other HideTo... methods, it is
            // dropped if a follow-up is already stored.
            this.expectedRunnable = action;
            Hide();
        }
    }

    /// <summary>
    /// 按手机的后退键
    /// </summary>
    public override void Back()
    {
        if (isSendingMsg)     //如果正在发消息，不执行后退
        {
            return;
        }

        // Back is also ignored while the window is not touchable.
        if (IsWindowTouchable() == false)   //如果控件不可点击
        {
            return;
        }

        if (this.expectedRunnable == null)
        {
            // base.Back runs while expectedRunnable is still null; it is set only afterwards.
            base.Back();
            this.expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
