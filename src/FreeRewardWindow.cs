/*
 * A popup showing one free-coin slot and four reward-video slots, plus a countdown to the next
 * video reset. Show fills the slots from FreeBonusInfo and plays the open tween; it also records
 * the window's first appearance once. Update refreshes the countdown label about once a second.
 * Closing by button or Back queues NullExpectedRunnable, and hiding asks the main window to check
 * again whether ads are ready.
 */
using UnityEngine;

using DG.Tweening;

public class FreeRewardWindow : BaseWindow 
{
    public UIWidget blackBgWd;
    public Transform animNodeTf;

    public UISprite bgFrame;

    public GameObject closeBtnGo;

    // Free Coin Panel
    public UILabel freeCoinLabel;
    public FreeCoinItemSc freeCoinItemSc;

    public GameObject rewardVideoContentGo;
    // Free Video Panel
    public UILabel freeRewardLabel;
    public FreeVideoItemSc freeVideoItemScOne;
    public FreeVideoItemSc freeVideoItemScTwo;
    public FreeVideoItemSc freeVideoItemScThree;
    public FreeVideoItemSc freeVideoItemScFour;

    public UILabel videoResetLabel;

    private long lastSendTime = 0;
    /// <summary>
    /// Seconds gathered since the countdown was last refreshed; UpdateInfo resets it.
    /// </summary>
    private float timeAccu = 0f;

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
    }

    private void Update()
    {
        if (IsUpdateByFixedTime())
        {
            UpdateVideoResetTime();
        }
    }

    // Show and Init & Tween
    public void Show()
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
            PlayWindowShowAnim();

            FirstEventData eventData = GameData.Instance().firstEventData;
            if (!eventData.hasShowFreeRewardWindow)
            {
            	// The flag is set before the analytics event, so the event is sent only on the
            	// first show.
            	eventData.hasShowFreeRewardWindow = true;
            	FlurryUtil.FreeReward_FirstShowFreeRewardWindow();
            }
        }
    }

    public void InitWindow()
    {
        InitBaseWindow();

        InitWindowDefaultText();
        UpdateInfo();
    }
    
    public void UpdateInfo()
    {
        freeCoinItemSc.UpdateInfo(FreeBonusInfo.GetFreeCoinState());
        // Slot numbers run 1 to 4, while the state lookups use indices 0 to 3.
        freeVideoItemScOne.UpdateInfo(1, FreeBonusInfo.GetFreeVideoState(0));
        freeVideoItemScTwo.UpdateInfo(2, FreeBonusInfo.GetFreeVideoState(1));
        freeVideoItemScThree.UpdateInfo(3, FreeBonusInfo.GetFreeVideoState(2));
        freeVideoItemScFour.UpdateInfo(4, FreeBonusInfo.GetFreeVideoState(3));

        UpdateVideoResetTime();
        // Zeroed after the refresh, so the next timed refresh comes a full second later.
        timeAccu = 0f;
    }

    public void InitWindowDefaultText()
    {
        freeCoinLabel.text = I18NUtil.GetValue("free_coin_title");
        freeRewardLabel.text = I18NUtil.GetValue("free_reward_title");

        freeCoinItemSc.InitDefaultText();
        freeVideoItemScOne.InitDefaultText();
        freeVideoItemScTwo.InitDefaultText();
        freeVideoItemScThree.InitDefaultText();
        freeVideoItemScFour.InitDefaultText();
    }

    // UI Update
    private void UpdateVideoResetTime()
    {
        long remainSeconds = FreeBonusInfo.GetFreeVideoResetTime() - NetData.GetEstimateServerTime();
        // Clamped at zero, so a reset time that has already passed shows 00 rather than a negative
        // value.
        if (remainSeconds < 0)
        {
            remainSeconds = 0;
        }
        string timeStr = StringUtil.GetTimeWithColonFormat(remainSeconds).ToString();
        videoResetLabel.text = I18NUtil.GetValue("reset_in_Ptime", timeStr);
    }

    // Hide Tween
    public void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
            // Flags the main window to check ad readiness again once this window starts hiding.
            MainSceneWindowManager.instance.gameMainWindow.SetNeedReCheckAdsReady();
        }
    }

    #region Tween Animation
    private void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);
        DoTweenUtil.BlackBgShowTween(blackBgWd, false);
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }
    #endregion

    private bool IsUpdateByFixedTime()
    {
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1.0f)
        {
            // Subtracting keeps the leftover time: 0.98 plus a 0.05 frame gives 1.03, which fires
            // and leaves 0.03.
            timeAccu -= 1.0f;
            return true;
        }
        return false;
    }

    // OnClick
    public void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
   
    public void DisplayFreeCoinReward(com.golf.proto.CCGetFreeBonusResponse resp)
    {
        // Passes the response's reward items straight to the shared reward window.
        MainSceneWindowManager.instance.rewardWindow.Show(resp.RitemsList);
    }

    public override void Back()
    {
        // Runs only when no close is pending; base.Back runs before the null action is queued and
        // the window hides.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
