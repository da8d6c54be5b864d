/*
 * Shows a compact notice with body text and a live countdown line, and sizes its frame to fit
 * both. Show opens the window and calls InitWindow, which stores the notice, lays out the labels,
 * parses the end-time tokens and renders them once. After that, Update refreshes the countdown
 * once per accumulated second. When every positive end time has passed, the notice's
 * EndTimeDoneType decides whether the window hides, the application quits, or nothing happens.
 */
using UnityEngine;
using System;
using com.golf.proto;

public class NotifySmallWindow : BaseWindow
{
    private const int max_frame_height = 400;
    private const int min_frame_height = 10;

    private const int label_span_y = 20;
    private const int top_bottom_span = 10;

    public Transform animNodeTf;
    public UISprite frameSprite;
    public UILabel contentLabel;
    public UILabel endTimeLabel;

    /// <summary>
    /// Template returned by NotifyUtil.SetEndTimeFlagList. UpdateEndTime copies it on each tick
    /// before substituting countdowns, so the template itself is never overwritten.
    /// </summary>
    private string endTimeContentSp;

    CCNoticeItem ccNoticeItem;

    BetterList<string> endTimeStrList = new BetterList<string>();
    BetterList<long> endTimeLongList = new BetterList<long>();

    float timeAccu;

    public override void Start()
    {
        base.Start();
        ishandleBack = false;
    }

    void Update()
    {
        if (IsUpdateByFixedTime())
        {
            UpdateEndTime();
        }
    }

    public void Show(CCNoticeItem noticeItem)
    {
        if (IsShowAble())
        {
            base.BaseShow();
            InitWindow(noticeItem);
            PlayWindowShowAnim();
        }
    }

    public void InitWindow(CCNoticeItem noticeItem)
    {
        ccNoticeItem = noticeItem;
        InitBaseWindow();
        InitDefaultText();
        UpdateInfo();
        timeAccu = 0f;
    }

    private void InitDefaultText()
    {
    }

    private void UpdateInfo()
    {
        string contentStr = ccNoticeItem.Content;
        string endTimeStr = ccNoticeItem.EndTimeContent;

        contentLabel.text = NotifyUtil.ReplaceLocalTime(contentStr);
        contentLabel.transform.localPosition = new Vector3(0, -top_bottom_span, 0);
        // Places the end-time label below the rendered content: for content printed 100 high, it
        // lands at -10 - 100 - 20 = -130.
        endTimeLabel.transform.localPosition = new Vector3(0, contentLabel.transform.localPosition.y - contentLabel.printedSize.y - label_span_y, 0);
        endTimeLabel.text = endTimeStr;

        endTimeStrList.Clear();
        endTimeLongList.Clear();
        endTimeContentSp = NotifyUtil.SetEndTimeFlagList(endTimeStr, endTimeStrList);
        for (int i = 0; i < endTimeStrList.size; i++)
        {
            long endTimeLong = -1;
            // When parsing fails, TryParse writes 0 over the -1. Such tokens are then
            // non-positive, so UpdateEndTime never replaces them.
            long.TryParse(endTimeStrList[i], out endTimeLong);
            endTimeLongList.Add(endTimeLong);
        }
        // Renders the countdown at once so the raw tokens never show. This can also fire
        // ProcessReachEndTime immediately if every end time has already passed.
        UpdateEndTime();

        AdjustWindowTransform();
    }

    private void UpdateEndTime()
    {
        // Only a token still in the future clears this flag. A list holding only non-positive
        // values therefore counts as reached.
        bool reachEndTime = true;

        string tempEndTimeContentSp = endTimeContentSp;
        for (int i = 0; i < endTimeStrList.size; i++)
        {
            if (endTimeLongList[i] > 0)
            {
                long distEndTime = endTimeLongList[i] - NetData.GetEstimateServerTime();
                if (distEndTime > 0)
                {
                    reachEndTime = false;
                }
                else
                {
                    distEndTime = 0;
                }
                string distEndTimeStr = StringUtil.GetTimeWithColonFormat(distEndTime).ToString();
                tempEndTimeContentSp = tempEndTimeContentSp.Replace(endTimeStrList[i], distEndTimeStr);
            }
        }

        endTimeLabel.text = tempEndTimeContentSp;

        // The size check stops a notice without tokens from acting at once. Once reached, the done
        // action runs again on each later tick.
        if (endTimeStrList.size > 0 && reachEndTime)
        {
            ProcessReachEndTime();
        }
    }

    private void ProcessReachEndTime()
    {
        switch (ccNoticeItem.EndTimeDoneType)
        {
            case 1:
                {
                    Hide();
                    break;
                }
            case 2:
                {
                    ApplicationUtil.Quit();
                    break;
                }
            case 0:
                break;
        }
    }

    private void AdjustWindowTransform()
    {
        // Padding, both labels and the gap between them: content 100 and end time 30 give
        // 10+100+20+30+10 = 170, which is then clamped to 10..400.
        float inFrameHeight = top_bottom_span + contentLabel.printedSize.y + label_span_y + endTimeLabel.printedSize.y + top_bottom_span;
        inFrameHeight = Mathf.Clamp(inFrameHeight, min_frame_height, max_frame_height);
        frameSprite.height = (int)inFrameHeight;
    }

    public void Hide()
    {
        if (IsHideAble())
        {
            base.BaseHide();
            PlayWindowHideAnim();
        }
    }

    private void PlayWindowShowAnim()
    {
        OnFinishShowAnim();
    }

    private void PlayWindowHideAnim()
    {
        OnFinishHideAnim();
    }

    private void OnFinishShowAnim()
    {
        base.OnFinishAppearing();
    }

    private void OnFinishHideAnim()
    {
        base.OnFinishDisappearing();
    }


    private bool IsUpdateByFixedTime()
    {
        // Subtracting 1 rather than zeroing keeps the remainder, so 0.98 plus a 0.05 frame returns
        // true and leaves 0.03.
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1f)
        {
            timeAccu -= 1f;
            return true;
        }
        return false;
    }

    public override void Back()
    {

    }

    public void FinishUITween()
    {

    }
}
