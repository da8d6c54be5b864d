/*
 * Shows a titled notice in a scroll view with a live countdown line and an optional OK button, and
 * sizes the inner and outer frames to the text. Start routes button clicks to OnClickBtn. Show
 * calls InitWindow to fill the labels, parse end-time tokens and size the frames, after which
 * Update refreshes the countdown once per accumulated second. The button (through DoneType) and
 * reaching every end time (through EndTimeDoneType) can each hide the window or quit the
 * application.
 */
using UnityEngine;
using System;
using com.golf.proto;

public class NotifyWindow : BaseWindow
{
    private const int max_frame_height = 400;
    private const int min_frame_height = 10;

    private const int label_span_y = 20;
    private const int top_bottom_span = 10;

    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public UISprite outFrameSprite;
    public UISprite inFrameSprite;
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel endTimeLabel;
    public UIScrollView scrollView;

    public GameObject okBtnGo;
    public UILabel okLabel;

    /// <summary>
    /// Template from NotifyUtil.SetEndTimeFlagList. Each tick starts from a copy of it, so earlier
    /// countdown text never stays in it.
    /// </summary>
    private string endTimeContentSp;

    CCNoticeItem ccNoticeItem;

    BetterList<string> endTimeStrList = new BetterList<string>();
    BetterList<long> endTimeLongList = new BetterList<long>();

    float timeAccu;

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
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
        string titleStr = ccNoticeItem.Title;
        // The leading newline makes the content begin with an empty line under the title.
        string contentStr = "\n" + ccNoticeItem.Content;
        string endTimeStr = ccNoticeItem.EndTimeContent;

        titleLabel.text = titleStr;
        contentLabel.transform.localPosition = Vector3.zero;
        contentLabel.text = NotifyUtil.ReplaceLocalTime(contentStr);
        // The content starts at y 0 and this uses localSize, not printed size, so the end-time
        // label sits localSize.y + 20 below the top.
        endTimeLabel.transform.localPosition = new Vector3(0, contentLabel.transform.localPosition.y - contentLabel.localSize.y - label_span_y, 0);
        endTimeLabel.text = endTimeStr;

        endTimeStrList.Clear();
        endTimeLongList.Clear();
        endTimeContentSp = NotifyUtil.SetEndTimeFlagList(endTimeStr, endTimeStrList);
        for (int i = 0; i < endTimeStrList.size; i++)
        {
            long endTimeLong = -1;
            // When parsing fails, TryParse writes 0 over the -1, so that token is skipped in
            // UpdateEndTime and never blocks reaching the end.
            long.TryParse(endTimeStrList[i], out endTimeLong);
            endTimeLongList.Add(endTimeLong);
        }
        UpdateEndTime();

        AdjustWindowTransform();
    }

    private void UpdateEndTime()
    {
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

        // Without the size check, a notice with no tokens would run its done action immediately.
        // Once every end time has passed, the action repeats on each later tick.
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
        // For content 100 and end time 30, the height is 10+100+20+30+10 = 170, which is then
        // clamped to 10..400.
        float inFrameHeight = top_bottom_span + contentLabel.localSize.y + label_span_y + endTimeLabel.localSize.y + top_bottom_span;
        inFrameHeight = Mathf.Clamp(inFrameHeight, min_frame_height, max_frame_height);
        inFrameSprite.height = (int)inFrameHeight;

        // DoneType 0 gives the button no action, so it is hidden and the outer frame only adds 74.
        // Otherwise the frame adds 164 and the button sits 55 below the inner frame's bottom edge.
        if (ccNoticeItem.DoneType == 0)
        {
            NGUITools.SetActive(okBtnGo, false);
            outFrameSprite.height = inFrameSprite.height + 74;
        }
        else
        {
            NGUITools.SetActive(okBtnGo, true);
            outFrameSprite.height = inFrameSprite.height + 164;
            okBtnGo.transform.localPosition = new Vector3(0f, inFrameSprite.transform.localPosition.y - inFrameSprite.height - 55f, 0f);
        }

        // This uses integer division: with the button and an inner height of 170, the outer frame
        // is 334 high and placed at y 167.
        outFrameSprite.transform.localPosition = new Vector3(0f, outFrameSprite.height / 2, 0f);

        // refresh sisible sprites.
        scrollView.panel.enabled = false;
        scrollView.panel.enabled = true;
        // After the panel toggle, these recompute the scroll bounds for the new label sizes and
        // move the content back to its starting position.
        scrollView.UpdatePosition();
        scrollView.ResetPosition();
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
        RebuildScrollView();
        OnFinishShowAnim();
    }

    private void PlayWindowHideAnim()
    {
        RebuildScrollView();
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

    private void RebuildScrollView()
    {
        // Marks the panel dirty so the scroll view's contents are redrawn when showing or hiding
        // begins.
        scrollView.GetComponent<UIPanel>().SetDirty();
    }

    public void OnClickBtn(GameObject go)
    {
        // Clicks from other objects are ignored, and DoneType values other than 1 and 2 leave the
        // window open.
        if (go == okBtnGo)
        {
            switch (ccNoticeItem.DoneType)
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
    }

    private bool IsUpdateByFixedTime()
    {
        // Keeps the remainder past one second: a 2.5-second frame returns true on that frame and
        // again on the next.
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
