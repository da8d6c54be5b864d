/*
 * Renames a saved replay. Tapping the input area opens the device keyboard. Update then polls the
 * keyboard text every half second, filters it, mirrors it into the label and enables OK only when
 * the result is non-empty and differs from the current name. OK renames the replay locally, tells
 * the replay info window, sends the new name to the server and closes. Cancel and Back close
 * without changes.
 */
using UnityEngine;
using DG.Tweening;
using System.Text;

//改名的窗口
public class RenameReplayWindow : BaseWindow
{
    // Maximum name length.
    private const int max_name_length = 30;

    public UIWidget blackBgWidget;
    public Transform animNodeTF;
    public GameObject inputTouchGo;
    public UILabel editText;
    public UILabel tipLabel;
    public GameObject okBtnGo;
    public UILabel okBtnLabel;
    public GameObject cancelBtnGo;
    public UILabel cancelBtnLabel;

    /// <summary>
    /// Null until the input area is tapped; InitWindow clears it on each show.
    /// </summary>
    TouchScreenKeyboard keyboard;
    CCUserReplayItemLocal userReplayItemLocal;
    /// <summary>
    /// Seconds gathered since the last poll; IsUpdateByFixedTime adds to it and resets it.
    /// </summary>
    float timeAccu;

    /// <summary>
    /// One buffer shared by every call of FilterKeyboardString, emptied at the start of each call.
    /// </summary>
    private static StringBuilder sb = new StringBuilder();

    public override void Start()
    {
        base.Start();

        // Listeners are registered in Start, not in Awake.
        UIEventListener.Get(inputTouchGo).onClick = OnClickBtn;
        UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(cancelBtnGo).onClick = OnClickBtn;
    }

    void Update()
    {
        // A null keyboard means nothing has been typed yet, so the label keeps the current name.
        if (IsUpdateByFixedTime() && keyboard != null)
        {
            string newName = FilterKeyboardString(keyboard.text);

            editText.text = newName;

            UpdateChangeableState(newName);
        }
    }

    void UpdateChangeableState(string newName)
    {
        if (CheckFilteredNameChangable(newName))
        {
            // The button is toggled only when its state changes, so it is not re-enabled or
            // re-disabled on every poll.
            if (!okBtnGo.collider.enabled)
            {
                NGUIUtil.SetBtnEnable(okBtnGo.collider);
            }
        }
        else
        {
            if (okBtnGo.collider.enabled)
            {
                NGUIUtil.SetBtnDisable(okBtnGo.collider);
            }
        }
    }

    /// <summary>
    /// Is time to update.
    /// </summary>
    /// <returns><c>true</c>, if update was used, <c>false</c> otherwise.</returns>
    private bool IsUpdateByFixedTime()
    {
        // Time past the threshold is dropped on reset: frames of 0.2, 0.2 and 0.2 seconds fire on
        // the third at 0.6 and restart from 0, not 0.1.
        timeAccu += Time.deltaTime;

        if(timeAccu >= 0.5f)
        {
            timeAccu = 0.0f;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Filter the keyboard string. Remove spaces, special chars.
    /// </summary>
    /// <returns>The keyboard string.</returns>
    /// <param name="text">Text.</param>
    public static string FilterKeyboardString(string text)
    {
        sb.Length = 0;

        // Only leading and trailing ASCII spaces are removed; spaces inside the name stay.
        string trim = text.Trim(' ');

        for (int i = 0; i < trim.Length; i++)
        {
            char charAt = trim[i];

            // Checked before appending, so a 35-character input keeps its first 30 accepted
            // characters.
            if (sb.Length >= max_name_length)
            {
                break;
            }

            if (IsCharValid(charAt))
            {
                sb.Append(charAt);
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// Determines if is char valid the specified c.
    /// </summary>
    /// <returns><c>true</c> if is char valid the specified c; otherwise, <c>false</c>.</returns>
    /// <param name="c">C.</param>
    private static bool IsCharValid(char c)
    {
        return true;
    }

    public bool CheckFilteredNameChangable(string filterName)
    {
        // The comparison is exact and case sensitive, so changing only the letter case counts as a
        // new name.
        if (filterName.Length == 0 || filterName.Equals(userReplayItemLocal.Name))
        {
            return false;
        }

        return true;
    }

    public void Show(CCUserReplayItemLocal userReplayItemLocal)
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(userReplayItemLocal);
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

    void InitWindow(CCUserReplayItemLocal userReplayItemLocal)
    {
        InitBaseWindow();
        this.userReplayItemLocal = userReplayItemLocal;
        keyboard = null;
        editText.text = userReplayItemLocal.Name;
        NGUITools.SetActive(tipLabel.gameObject, false);
        // OK stays disabled until a polled name passes CheckFilteredNameChangable.
        NGUIUtil.SetBtnDisable(okBtnGo.collider);
        InitWindowText();
        timeAccu = 0.0f;
    }

    void InitWindowText()
    {
        okBtnLabel.text = I18NUtil.GetValue("ok_btn");
        cancelBtnLabel.text = I18NUtil.GetValue("cancel_btn");
        // The tip text takes max_name_length as its parameter, so it shows the limit of 30.
        tipLabel.text = I18NUtil.GetValue("replay_name_length_limit_pNum", max_name_length);
    }

    void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTF, OnFinishFrameShowAnim);
        DoTweenUtil.BlackBgShowTween(blackBgWidget);
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTF, OnFinishFrameHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWidget);
    }

    void OnFinishFrameShowAnim()
    {
        OnFinishAppearing();
    }

    void OnFinishFrameHideAnim()
    {
        OnFinishDisappearing();
    }

    #region btn events

    public void OnClickBtn(GameObject go)
    {
        if (go == inputTouchGo)
        {
            // Opens with the current label text, so editing starts from the name shown.
            keyboard = TouchScreenKeyboard.Open(editText.text, TouchScreenKeyboardType.ASCIICapable);
        }
        else if (go == okBtnGo)
        {
            // Filtering again here makes the submitted name follow the same rules as the preview,
            // even if the keyboard text changed after the last poll.
            string filteredKBStr = FilterKeyboardString(keyboard.text);

            if (CheckFilteredNameChangable(filteredKBStr))
            {
                Debug.LogError("newName=" + filteredKBStr + "%");

                // The local replay data and the info window are updated first, and then the server
                // request is sent.
                GolfReplayInfo.RenameOneRound(userReplayItemLocal.CombId, filteredKBStr);
                MainSceneWindowManager.instance.replayInfoWindow.ChangeRoundNameCallBack();

                NetMgr.Instance().SendMsgHandle.ChangeReplayNameRequest(userReplayItemLocal.CombId, filteredKBStr);

                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == cancelBtnGo)
        {
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
    }

    public override void Back()
    {
        if (!IsWindowTouchable())
        {
            return;
        }

        // Back closes only when no close is already pending.
        if (expectedRunnable == null)
        {
            base.Back();

            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    #endregion
}
