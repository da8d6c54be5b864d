/*
 * Shows the details of the seven-hole reward box chosen by the player's league level: whether the
 * box is locked or unlocked, its card and ball rewards, a notification toggle and an OK button.
 * InitWindow lays the rows out from top to bottom, and the field bottomY carries the lowest edge
 * reached from one step to the next. For that reason UpdateBoxInfo, UpdateBottomInfo and
 * AdjustFramePosAndHeight must run in that order. After layout, a one-second timer driven from
 * Update keeps refreshing the lock or progress state.
 */
using UnityEngine;
using DG.Tweening;

/*
 * 七洞宝箱详情界面
 */
public class SevenHoleDetailWindow : BaseWindow
{
    public GameObject closeBtn;

    public Transform animNodeTF;
    public UISprite bgFrameSprite;
    public UIWidget blackBgWidget;

    public GameObject lockContainer;
    public UILabel lockTitleLabel;
    public UILabel lockTimeLabel;

    public GameObject unlockContainer;
    public UILabel unlockTitleLabel;
    public UILabel finishHoleLabel;
    public GameObject[] holesAry;

    public UISprite boxIconSprite;
    public UILabel tourLabel;
    public UILabel boxNameLabel;

    public UISprite boxRewardFrameSprite;

    public UIWidget totalCardConetntWd;
    public UILabel totalCardKeyLabel;
    public UILabel totalCardValueLabel;
    public UILabel totalCardBonusLabel;

    public GameObject guaranteeCardContentGo;
    public UILabel guaranteeCardKeyLabel;
    public GameObject levelTwoCardContentGo;
    public UILabel levelTwoCardValueLabel;
    public UILabel levelTwoCardBonusLabel;
    public GameObject levelThreeCardContentGo;
    public UILabel levelThreeCardValueLabel;
    public UILabel levelThreeCardBonusLabel;

    public GameObject ballContentGo;
    public UILabel ballKeyLabel;
    public UISprite ballIconSprite;
    public UILabel ballNumLabel;

    public GameObject notifyContainer;
    public GameObject notifyBtnGo;
    public UISprite selectedSprite;
    public UILabel notifyLabel;

    public GameObject okBtnGo;
    public UILabel okLabel;

    public int leftCardX;
    public int rightCardX;
    public int centerCardX;

    public int cardAndBallSpanY;
    public int toBoxRewardFrameBottomSpanY;

    /// <summary>
    /// Running lower edge of the laid-out content in local y. UpdateBoxInfo assigns it from scratch
    /// in both branches, so a second Show does not stack offsets from an earlier one.
    /// </summary>
    private float bottomY = 0;

    /// <summary>
    /// Set by InitWindow and read by UpdateBoxInfo, so it stays null until the window has been
    /// initialised.
    /// </summary>
    SevenHoleBoxCfgData sevenHoleBoxData;

    SimpleTimer updateStateTimer;

    /// <summary>
    /// Creates the one-second timer whose ticks call UpdateStateInfo. All three buttons share
    /// OnClickBtn, which tells them apart by the clicked GameObject.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        //1s更新一次解锁倒计时
        updateStateTimer = new SimpleTimer(1);
        updateStateTimer.Restart(false);
        updateStateTimer.OnTime += UpdateStateInfo;

        UIEventListener.Get(closeBtn).onClick = OnClickBtn;
        UIEventListener.Get(notifyBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(okBtnGo).onClick = OnClickBtn;
    }

    public void Show()
    {
        // InitWindow runs before the show animation, so the frame already has its final size and
        // content when it starts to tween.
        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
            PlayWindowShowAnim();
        }
    }

    /// <summary>
    /// Fetches the box config for the current league level first, because UpdateBoxInfo reads
    /// sevenHoleBoxData. The final three calls share bottomY and must keep their order.
    /// </summary>
    public void InitWindow()
    {
        sevenHoleBoxData = SevenHoleBoxCfgData.GetDataByOffset(UserInfo.baseData.LeagueLv);

        InitBaseWindow();

        InitWindowText();

        UpdateStateInfo();

        UpdateBoxInfo();

        UpdateBottomInfo();

        AdjustFramePosAndHeight();
    }

    private void InitWindowText()
    {
        lockTitleLabel.text = I18NUtil.GetValue("seven_hole_detail_window_title_locked");
        unlockTitleLabel.text = I18NUtil.GetValue("seven_hole_detail_window_title_unlocked");
        notifyLabel.text = I18NUtil.GetValue("seven_hole_detail_window_notify_tip");
        okLabel.text = I18NUtil.GetValue("ok_btn");

        totalCardKeyLabel.text = I18NUtil.GetValue("box_info_window_total_card");
        guaranteeCardKeyLabel.text = I18NUtil.GetValue("box_info_window_guarantee_card");
        ballKeyLabel.text = I18NUtil.GetValue("box_info_window_balls");
    }

    public void UpdateBoxInfo()
    {
        LeagueCfgData leagueCfg = LeagueCfgData.GetDataById(UserInfo.baseData.LeagueLv);
        // A whole-number percentage used for every bonus line below.
        long extraPercent = leagueCfg.GetExtraClubBuff();

        BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxIconSprite, 
            sevenHoleBoxData.m_IconId);
        NGUIUtil.ReSizeIconWithMaxHeight(boxIconSprite, 110);
        boxNameLabel.text = BoxInfoUtil.GetBoxName(
            20, sevenHoleBoxData.m_DesId);

        // The tier id is shown counting from one, so an m_TierId of 0 displays as tier 1.
        tourLabel.text = I18NUtil.GetValue("box_tour_pLevel", sevenHoleBoxData.m_TierId + 1);

        //总卡数信息
        long totalCardNum = sevenHoleBoxData.GetTotalCardNum();
        totalCardValueLabel.text = I18NUtil.GetValue("box_x_pNum_card", totalCardNum);
        // The product is taken before dividing by 100F and is then rounded. For example, 15
        // percent of 40 cards gives 600/100 = 6. Mathf.RoundToInt rounds a .5 result to even, so
        // 10 percent of 25 cards (2.5) shows 2.
        long extraTotalCard = Mathf.RoundToInt(extraPercent * totalCardNum / 100F);
        totalCardBonusLabel.text = I18NUtil.GetValue("box_add_bonus_pCards", extraTotalCard);

        //保底卡数信息
        long levelTwoCardNum = sevenHoleBoxData.GetShowCardMinNum(1);
        long lvelThreeCardNum = sevenHoleBoxData.GetShowCardMinNum(2);
        // The guarantee section is hidden only when both levels are zero. In that case bottomY is
        // the total-card widget's y minus its height.
        if (levelTwoCardNum == 0 && lvelThreeCardNum == 0)
        {
            NGUITools.SetActive(guaranteeCardContentGo, false);

            bottomY = totalCardConetntWd.transform.localPosition.y - totalCardConetntWd.height;
        }
        else
        {
            NGUITools.SetActive(guaranteeCardContentGo, true);

            bottomY = guaranteeCardContentGo.transform.localPosition.y - guaranteeCardContentGo.GetComponent<UIWidget>().height;

            // When exactly one level has a guarantee, that entry is centred at centerCardX. When
            // both do, level two goes to leftCardX and level three to rightCardX.
            if (levelTwoCardNum > 0 && lvelThreeCardNum == 0)
            {
                NGUITools.SetActive(levelTwoCardContentGo, true);
                NGUITools.SetActive(levelThreeCardContentGo, false);

                VectorUtil.ChangeLocalPosX(levelTwoCardContentGo.transform, centerCardX);

                levelTwoCardValueLabel.text = I18NUtil.GetValue("box_x_pNum_card", levelTwoCardNum);
                long lvelTwoExtraNum = Mathf.RoundToInt(extraPercent * levelTwoCardNum / 100F);
                levelTwoCardBonusLabel.text = I18NUtil.GetValue("box_add_bonus_pCards", lvelTwoExtraNum);
            }
            else if (levelTwoCardNum == 0 && lvelThreeCardNum > 0)
            {
                NGUITools.SetActive(levelTwoCardContentGo, false);
                NGUITools.SetActive(levelThreeCardContentGo, true);

                VectorUtil.ChangeLocalPosX(levelThreeCardContentGo.transform, centerCardX);

                levelThreeCardValueLabel.text = I18NUtil.GetValue("box_x_pNum_card", lvelThreeCardNum);
                long lvelThreeExtraNum = Mathf.RoundToInt(extraPercent * lvelThreeCardNum / 100F);
                levelThreeCardBonusLabel.text = I18NUtil.GetValue("box_add_bonus_pCards", lvelThreeExtraNum);
            }
            else
            {
                NGUITools.SetActive(levelTwoCardContentGo, true);
                NGUITools.SetActive(levelThreeCardContentGo, true);

                VectorUtil.ChangeLocalPosX(levelTwoCardContentGo.transform, leftCardX);

                levelTwoCardValueLabel.text = I18NUtil.GetValue("box_x_pNum_card", levelTwoCardNum);
                long lvelTwoExtraNum = Mathf.RoundToInt(extraPercent * levelTwoCardNum / 100F);
                levelTwoCardBonusLabel.text = I18NUtil.GetValue("box_add_bonus_pCards", lvelTwoExtraNum);

                VectorUtil.ChangeLocalPosX(levelThreeCardContentGo.transform, rightCardX);

                levelThreeCardValueLabel.text = I18NUtil.GetValue("box_x_pNum_card", lvelThreeCardNum);
                long lvelThreeExtraNum = Mathf.RoundToInt(extraPercent * lvelThreeCardNum / 100F);
                levelThreeCardBonusLabel.text = I18NUtil.GetValue("box_add_bonus_pCards", lvelThreeExtraNum);
            }
        }

        //球信息
        BaseItemData ballData = sevenHoleBoxData.GetShowBallData();
        // When there is no ball reward, the ball row is hidden and bottomY stays at the bottom of
        // the card section.
        if (ballData == null)
        {
            NGUITools.SetActive(ballContentGo, false);
        }
        else
        {
            NGUITools.SetActive(ballContentGo, true);

            // The ball row is placed cardAndBallSpanY below the current bottom, and bottomY then
            // moves to the row's lower edge.
            float tempY = bottomY - cardAndBallSpanY;
            VectorUtil.ChangeLocalPosY(ballContentGo.transform, tempY);
            bottomY = tempY - ballContentGo.GetComponent<UIWidget>().height;

            BallCfgData ballCfg = BallCfgData.GetDataById(ballData.id);
            BallInfoUtil.UpdateAtlasAndSpriteName(ballIconSprite, ballCfg);
            ballNumLabel.text = "X" + ballData.num + " " + BallInfoUtil.GetBallName(ballCfg);
        }

        // Stretches the reward frame from its own y down to bottomY plus padding. For example,
        // with frame y -100, bottomY -400 and a span of 20, the height is -100 - (-420) = 320 and
        // bottomY becomes -420.
        boxRewardFrameSprite.height = 
            (int)(boxRewardFrameSprite.transform.localPosition.y - (bottomY - toBoxRewardFrameBottomSpanY));
        bottomY = 
            boxRewardFrameSprite.transform.localPosition.y - boxRewardFrameSprite.height;
    }

    /// <summary>
    /// Called once from InitWindow and then on every timer tick. An OwnCnt above zero counts as
    /// unlocked.
    /// </summary>
    private void UpdateStateInfo()
    {
        com.golf.proto.CCSevenHoleRewardStatus rewardStatus = SevenHoleInfo.GetSevenHoleRewardStatus();
        if (rewardStatus.OwnCnt > 0)
        {
            //解锁
            NGUITools.SetActive(unlockContainer, true);
            NGUITools.SetActive(lockContainer, false);

            finishHoleLabel.text = I18NUtil.GetValue("seven_hole_detail_window_prgrs_Pnum", 
                StringUtil.GetNumProgress(rewardStatus.Progress, rewardStatus.Target));
            for (int i = 0; i < holesAry.Length; i++)
            {
                // The first Progress holes are shown. With Progress 3, indices 0 to 2 are active
                // and the rest are hidden. A Progress larger than the array simply shows all of
                // them.
                if (i < rewardStatus.Progress)
                {
                    NGUITools.SetActive(holesAry[i].gameObject, true);
                }
                else
                {
                    NGUITools.SetActive(holesAry[i].gameObject, false);
                }
            }
        }
        else
        {
            //未解锁
            NGUITools.SetActive(unlockContainer, false);
            NGUITools.SetActive(lockContainer, true);

            UpdateUnlockRemainTime();
        }
    }

    /// <summary>
    /// Fetches the reward status again on its own, so it reflects the latest RefreshTime on every
    /// tick.
    /// </summary>
    private void UpdateUnlockRemainTime()
    {
        com.golf.proto.CCSevenHoleRewardStatus rewardStatus = SevenHoleInfo.GetSevenHoleRewardStatus();
        long remainSec = rewardStatus.RefreshTime - NetData.GetEstimateServerTime();
        // Clamped so the countdown stops at zero and never shows a negative time once the refresh
        // moment has passed.
        if (remainSec < 0)
        {
            remainSec = 0;
        }
        string timeStr = StringUtil.GetTimeWithColonFormat(remainSec).ToString();

        lockTimeLabel.text = I18NUtil.GetValue("seven_hole_detail_window_unlock_Ptime", timeStr);
    }

    /// <summary>
    /// Places the notify row 25 below the content and the OK button a further 55 below, then leaves
    /// a 40 margin. For example, a bottomY of -420 puts notify at -445 and OK at -500, and ends at
    /// -540.
    /// </summary>
    private void UpdateBottomInfo()
    {
        bottomY -= 25;

        VectorUtil.ChangeLocalPosY(notifyContainer.transform, bottomY);

        // The checkbox starts from the saved setting, and OnClickBtn later flips both the setting
        // and the checkbox together.
        if (GameData.Instance().settingData.isNotify_SevenHole)
        {
            NGUITools.SetActive(selectedSprite.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(selectedSprite.gameObject, false);
        }

        bottomY -= 55;

        VectorUtil.ChangeLocalPosY(okBtnGo.transform, bottomY);

        bottomY -= 40;
    }

    private void AdjustFramePosAndHeight()
    {
        // The frame height is the distance down to bottomY plus 10. For example, a bottomY of -540
        // gives 550.
        float tempFrameHeight = 0 - bottomY + 10;
        bgFrameSprite.height = (int)tempFrameHeight;

        Vector3 tempPos = bgFrameSprite.transform.localPosition;
        // The division is done on integers, so a height of 551 puts the frame at y 275.
        tempPos.y = bgFrameSprite.height / 2;
        bgFrameSprite.transform.localPosition = tempPos;
    }

    public void Hide()
    {
        // BaseHide runs before the hide tween, and OnFinishFrameHideAnim reports the disappearance
        // when the tween ends.
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }

    }

    public void PlayWindowShowAnim()
    {
        // The tween calls OnFinishFrameShowAnim when it completes, which forwards to
        // OnFinishAppearing.
        DoTweenUtil.FrameShowTween(animNodeTF, OnFinishFrameShowAnim, false);
        DoTweenUtil.BlackBgShowTween(blackBgWidget, false);
    }

    public void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTF, OnFinishFrameHideAnim);
        DoTweenUtil.BlackBgHideTween(blackBgWidget);
    }

    public void OnFinishFrameShowAnim()
    {
        OnFinishAppearing();
    }

    protected override void OnFinishAppearing()
    {
        base.OnFinishAppearing();
    }

    public void OnFinishFrameHideAnim()
    {
        OnFinishDisappearing();
    }

    void Update()
    {
        // Drives the timer once per frame, and the timer fires UpdateStateInfo about once per
        // second.
        updateStateTimer.Update();
    }

    public void OnClickBtn(GameObject go)
    {
        // Close and OK behave the same way: they set expectedRunnable to NullExpectedRunnable and
        // then hide the window.
        if (go == closeBtn)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
        else if (go == notifyBtnGo)
        {
            // Flips the seven-hole notification flag, mirrors it on the checkbox and saves the
            // settings at once.
            SettingData settingData = GameData.Instance().settingData;
            if (settingData.isNotify_SevenHole)
            {
                settingData.isNotify_SevenHole = false;
                NGUITools.SetActive(selectedSprite.gameObject, false);
            }
            else
            {
                settingData.isNotify_SevenHole = true;
                NGUITools.SetActive(selectedSprite.gameObject, true);
            }
            settingData.SaveWithFlush();
        }
        else if (go == okBtnGo)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    public override void Back()
    {
        // Acts only while expectedRunnable is still null. It then assigns NullExpectedRunnable the
        // same way the close and OK buttons do.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

}
