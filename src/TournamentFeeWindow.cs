/*
 * Shows a tournament sign-up dialog with the cost and prize per game, the tournament entry fee,
 * and a qualify-round panel. The fee values come from config data held in static fields on
 * SelectTournamentLevelsWindow. The panel and the coin button are refreshed once a second from the
 * estimated server time and the current tournament state. The coin button either sends a sign-up
 * request or, if the player lacks coins, leads to a coin purchase prompt. Every exit sets
 * expectedRunnable before calling Hide, and its null check stops a second click from starting
 * another transition.
 */
using System;
using UnityEngine;
using com.golf.proto;
using DG.Tweening;

public class TournamentFeeWindow : BaseWindow
{
    public GameObject fullScreenBlackBg;
    public GameObject infoFrameGo;
    public UILabel windowTitleLabel;

    public GameObject qualifyRoundGo;
    TnmtQualifyRoundSc qualifyRoundSc;

    public GameObject closeBtnGo;
    public GameObject coinBtnGo;

    public UILabel enterTnmtLabel;
    public UILabel singleMatchLabel;

    public UILabel feePerGameKeyLabel;
    public UILabel feePerGameValueLabel;
    public UILabel winPerGameKeyLabel;
    public UILabel winPerGameValueLabel;
    public UILabel tnmtEntryFeeValueLabel;

    /// <summary>
    /// Seconds gathered since the last refresh; IsUpdateByTime consumes it one second at a time.
    /// </summary>
    float timeAccu;
								
    protected override void Awake()
    {
        base.Awake();

        // The qualify-round component must be on qualifyRoundGo; it is switched to its simple
        // layout once, here, and only refreshed later.
        qualifyRoundSc = qualifyRoundGo.GetComponent<TnmtQualifyRoundSc>();
        qualifyRoundSc.SetSimpleContent();
        qualifyRoundSc.SetTipLabelInSimpleMode();
    }

    public override void Start()
    {
        base.Start();

        // Both buttons share OnClickBtn, which tells them apart by the clicked object.
        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(coinBtnGo).onClick = OnClickBtn;
    }

    private void Update()
    {
        if (IsWindowNotNeedUpdate())
        {
            return;
        }

        if (IsUpdateByTime())
        {
            UpdateData();
        }
    }

    public void Show()
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
            PlayWindowShowAnimation();
        }
    }

    void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnimation();
        }
    }

    void InitWindow()
    {
        InitBaseWindow();

        InitWindowTexts();

        // Reset so the first timed refresh comes a full second after the immediate UpdateData call
        // below.
        timeAccu = 0f;

        // SelectTournamentLevelsWindow.tnmtGradeCfgData and vsModeCfgData must already be set
        // before Show runs.
        SetTnmtFee();

        UpdateData();
    }

    void InitWindowTexts()
    {
        singleMatchLabel.text = I18NUtil.GetValue("tnmt_single_match_coin");

        feePerGameKeyLabel.text = I18NUtil.GetValue("tnmt_fee_window_fee_per_game");
        winPerGameKeyLabel.text = I18NUtil.GetValue("tnmt_fee_window_win_per_game");

        enterTnmtLabel.text = I18NUtil.GetValue("tnmt_fee_window_join");

        qualifyRoundSc.InitTexts();
    }

    void UpdateData()
    {
        // One time sample feeds both the panel and the button, so the two agree within a refresh.
        long serverTime = NetData.GetEstimateServerTime();

        CCTournamentState state = TournamentInfo.GetCurrentTournamentState();

        qualifyRoundSc.UpdateSimpleContentByTnmtState(serverTime, state);

        UpdateCoinBtnState(serverTime, state);
    }

    void SetTnmtFee()
    {
        windowTitleLabel.text = TnmtInfoUtil.GetGradeText(SelectTournamentLevelsWindow.tnmtGradeCfgData.m_Id);

        long entryFeeCoin = SelectTournamentLevelsWindow.vsModeCfgData.GetEntryFeeCoin();
        feePerGameValueLabel.text = StringUtil.GetNumberWithKMB(entryFeeCoin);

        long winCoin = SelectTournamentLevelsWindow.vsModeCfgData.GetPrizeCoin();
        winPerGameValueLabel.text = StringUtil.GetNumberWithKMB(winCoin);

        // The sign-up coin is the one-off tournament fee, and it is the amount OnClickBtn checks
        // against the player's coins.
        long tnmtEntryFee = SelectTournamentLevelsWindow.tnmtGradeCfgData.GetSignUpCoin();
        tnmtEntryFeeValueLabel.text = StringUtil.GetNumberWithKMB(tnmtEntryFee);
    }

    void UpdateCoinBtnState(long serverTime, CCTournamentState state)
    {
        TnmtTypeCfgData rawTypeCfgData = TnmtTypeCfgData.GetData(state.Type);
        // Sign-up closes m_ReserveTime before the tournament ends. For example, EndTime 10000 and
        // reserve 600 give 9400, in the same units as EndTime.
        long endSignTime = state.EndTime - rawTypeCfgData.m_ReserveTime;

        // The button is enabled only for a normal tournament still inside its sign-up period. With
        // the numbers above, serverTime 9400 still enables it and 9401 disables it.
        if (state.Type == CCTournamentType.NORMAL_TOURNAMENT && serverTime <= endSignTime)
        {
            NGUIUtil.SetBtnEnable(coinBtnGo.collider);
        }
        else
        {
            NGUIUtil.SetBtnDisable(coinBtnGo.collider);
        }
    }

    bool IsUpdateByTime()
    {
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1.0f)
        {
            // Subtracting one second instead of zeroing keeps the remainder. For example, 0.98 +
            // 0.05 returns true and leaves 0.03. A 2.5-second frame leaves 1.5, so the next frame
            // also refreshes.
            timeAccu--;
            return true;
        }
        return false;
    }

    void PlayWindowShowAnimation()
    {
        DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishInfoFrameShowAnim, false);
        DoTweenUtil.BlackBgShowTween(fullScreenBlackBg.GetComponent<UIWidget>(), false);
    }

    void PlayWindowHideAnimation()
    {
        DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishInfoFrameHideAnim);
        DoTweenUtil.BlackBgHideTween(fullScreenBlackBg.GetComponent<UIWidget>());
    }

    void OnFinishInfoFrameShowAnim()
    {
        OnFinishAppearing();
    }

    void OnFinishInfoFrameHideAnim()
    {
        OnFinishDisappearing();
    }

    void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)
        {
            // A pending expectedRunnable means a transition is already under way; the no-op is
            // queued so closing just hides.
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == coinBtnGo)
        {
            // Enough coins: send the request for this grade id and show the waiting window for the
            // sign-up message. Success continues in OnReceoveSignUpOK.
            if (UserInfo.baseData.Coin >= SelectTournamentLevelsWindow.tnmtGradeCfgData.GetSignUpCoin())
            {
                NetMgr.Instance().SendMsgHandle.SignUpTournamentRequest(SelectTournamentLevelsWindow.tnmtGradeCfgData.m_Id);
                MainSceneWindowManager.instance.waitingServerRespWindow.Show(NetworkMessageControlCode.TournamentSignup);
            }
            else
            {
                // The pay reason is only staged here; ToShopWindowCoin copies it to payReason once
                // the player confirms.
                ShopInfo.payReasonToConfirm = PayReasonType.paycoin;
                HideToShopConfirmWindonw();
            }
        }
    }

    void HideToShopConfirmWindonw()
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = ToShopConfirmWindow;
            Hide();
        }
    }

    void ToShopConfirmWindow()
    {
        string title = I18NUtil.GetValue("confirm_window_title_to_buy_coin");
        string content = I18NUtil.GetValue("confirm_window_content_to_buy_coin");
        // Confirming opens the coin shop through the level-select window; the remaining callbacks
        // are null.
        MainSceneWindowManager.instance.confirmWindowEx.Show(title, content, ToShopWindowCoin, null, null, null);
    }

    public void ToShopWindowCoin()
    {
        ShopInfo.payReason = ShopInfo.payReasonToConfirm;
        MainSceneWindowManager.instance.selectTournamentLevelsWindow.HideToShopWindowCoin();
    }

    public void OnReceoveSignUpOK()
    {
        if (expectedRunnable == null)
        {
            // Queues the success prompt so it opens after this window hides.
            expectedRunnable = ToShowSignUpSucConfirmWindow;
            Hide();
        }
    }

    void ToShowSignUpSucConfirmWindow()
    {
        string title = I18NUtil.GetValue("confirm_window_title_signup_suc");
        string content = I18NUtil.GetValue("confirm_window_content_signup_suc");
        // Confirming moves on to the tournament preview through the level-select window; the other
        // callback does nothing.
        MainSceneWindowManager.instance.confirmWindow.Show(title, content, HideToTnmtPreviewWindow, NullExpectedRunnable);
    }

    void HideToTnmtPreviewWindow()
    {
        MainSceneWindowManager.instance.selectTournamentLevelsWindow.HideToTnmtPreviewWindow();
    }

    public override void Back()
    {
        // Back works only while the window is touchable and nothing is pending. It queues the
        // no-op so the window simply closes.
        if (IsWindowTouchable() && expectedRunnable == null)
        {
            base.Back();
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

}
