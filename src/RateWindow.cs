/*
 * Asks the player to rate the game, and the static IsShowRate decides when that request should
 * appear. IsShowRate reads and updates the setting data. It returns false once the player has
 * rated, allows at most one prompt per local day, and otherwise fires on either a one-time win
 * threshold or a daily match-count threshold. The window itself sets localized text, plays frame
 * and black-background tweens, and closes from any button or from Back. The rate button also
 * records the rating and hands off to the platform.
 */
using UnityEngine;
using System;
using com.golf.proto;
using Google.ProtocolBuffers;
using DG.Tweening;

//主场景窗口，Rate窗口
public class RateWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWidget;
    public UILabel titleLabel;
    public UILabel descLabel;
    public UILabel notNowLabel;
    public UILabel rateLabel;
    public GameObject closeBtnGo;
    public GameObject notNowBtnGo;
    public GameObject rateBtnGo;

    /// <summary>
    /// Static gate read by IsShowRate; while it is false, that method returns false without
    /// touching the setting data.
    /// </summary>
    public static bool IsToCheckShowRate = false;

    protected override void Awake()
    {
        base.Awake();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(notNowBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(rateBtnGo).onClick = OnClickBtnGo;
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
        titleLabel.text = I18NUtil.GetValue("rate_window_title");
        descLabel.text = I18NUtil.GetValue("rate_window_desc");
        notNowLabel.text = I18NUtil.GetValue("btn_not_now");
        rateLabel.text = I18NUtil.GetValue("btn_rate");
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

    void Hide()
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
        DoTweenUtil.BlackBgShowTween(blackBgWidget);
    }

    void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWidget);
    }

    void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    #endregion

    #region update

    void Update()
    {

    }

    #endregion

    #region btn events

    public void OnClickBtnGo(GameObject go)
    {
        if (go == closeBtnGo || go == notNowBtnGo)
        {
            // Close and not-now assign expectedRunnable unconditionally, whereas Back first checks
            // that it is null.
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
        else if (go == rateBtnGo)
        {
            // hasRated is saved before the platform rate call, so IsShowRate stops returning true
            // even if the player leaves the rating screen without rating.
            GameData.Instance().settingData.hasRated = true;
            GameData.Instance().settingData.SaveWithFlush();

            Platform.Instance().Rate();

            expectedRunnable = NullExpectedRunnable;
            Hide();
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

    /// <summary>
    /// A true result means the prompt should be shown now. It also stamps lastShowRateTime and
    /// saves, so a second call on the same local day returns false.
    /// </summary>
    public static bool IsShowRate()
    {
        if(!IsToCheckShowRate)
        {
            return false;
        }

        SettingData settingData = GameData.Instance().settingData;

        if(settingData.hasRated)
        {
            return false;
        }

        long lastShowRateTime = settingData.lastShowRateTime;
        DateTime lastSRT = MyTimeUtil.GetLocalDataTime(lastShowRateTime);
        DateTime curSRT = MyTimeUtil.GetLocalDataTime(MyTimeUtil.CurrentTimeMillis());

        // Compares local calendar days, so a prompt late one evening does not block another one
        // after midnight.
        if(MyTimeUtil.IsSameDay(lastSRT, curSRT))
        {
            return false;
        }

        // One-time rule: the first check with at least 5 total wins returns true and sets
        // showRateConditionOneFinished, so this branch never fires again.
        if (!settingData.showRateConditionOneFinished && settingData.totalWinNum >= 5)
        {
            settingData.showRateConditionOneFinished = true;
            settingData.lastShowRateTime = MyTimeUtil.CurrentTimeMillis();
            settingData.SaveWithFlush();

            return true;
        }
        
        // Repeatable rule: a sameDayMatchCount of 10 or more returns true, at most once per day
        // because of the same-day check above.
        if(settingData.sameDayMatchCount >= 10)
        {
            settingData.lastShowRateTime = MyTimeUtil.CurrentTimeMillis();
            settingData.SaveWithFlush();

            return true;
        }

        return false;
    }
}
