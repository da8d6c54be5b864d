/*
 * Shows the tournament grade info window, with a coin counter, a grade tab content and back and
 * rule buttons. Start caches the TournamentLevelTabContent and wires the buttons, and Show relies
 * on that cached reference. Show initializes the texts, has the tab content send its rank request
 * and show itself, then refreshes the coins. Leaving the window always sets expectedRunnable to
 * the next window's opener before calling Hide. The coin label is refreshed from Update whenever
 * the static flag is raised.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class TnmtGradeInfoWindow : BaseWindow
{
	/// <summary>
	/// Other code can set this to request a refresh; Update then redraws the label once, and
	/// UpdateCoinNum clears the flag. Starting true makes the first Update refresh the label.
	/// </summary>
	public static bool isNeedUpdateCoin = true;

	public UILabel windowTitleLabel;

	public GameObject infoFrameGo;
	public GameObject gradeTabContentGo;
	[NonSerialized]
	public TournamentLevelTabContent gradeTabContentScript;

	public GameObject backBtnGo;
	public GameObject ruleBtnGo;

	public UILabel coinNumLabel;

	public override void Start()
    {
		base.Start();
        // This field is NonSerialized and is set only here, so Show and the click handlers depend
        // on Start having run first.
        gradeTabContentScript = gradeTabContentGo.GetComponent<TournamentLevelTabContent>();
        UIEventListener.Get(gradeTabContentScript.playHoleBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(gradeTabContentScript.dlSceneBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(ruleBtnGo).onClick = OnClickBtn;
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

    public void Hide()
	{
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnimation();
        }
    }

    private void InitWindow()
    {
        InitBaseWindow();
        InitWindowDefaultText();
        InitTab();
        UpdateCoinNum();
    }

    private void InitWindowDefaultText()
    {
        windowTitleLabel.text = I18NUtil.GetValue(I18NConstDefine.tnmt_title);
        gradeTabContentScript.InitDefaultTexts();
    }

    private void InitTab()
    {
        gradeTabContentScript.SetLastSignUpTnmtAndSendRankRequest();
        gradeTabContentScript.Show();
    }

    private void PlayWindowShowAnimation()
    {
        DoTweenUtil.FrameShowTween(infoFrameGo.transform.transform, OnFinishInfoFrameShowAnim, RebuildScrollView);

    }

    private void PlayWindowHideAnimation()
    {
        DoTweenUtil.FrameHideTween(infoFrameGo.transform.transform, OnFinishInfoFrameHideAnim, RebuildScrollView);
    }

	void Update()
	{
        if (isNeedUpdateCoin) 
        {
            UpdateCoinNum();
        }
	}

    private void RebuildScrollView()
    {
        gradeTabContentScript.RebuildScrollView();
    }

    private void OnFinishInfoFrameShowAnim()
    {
		OnFinishAppearing();
	}

    private void OnFinishInfoFrameHideAnim()
    {
		OnFinishDisappearing();
	}
	
    private void OnClickBtn(GameObject go)
	{
        if (go == gradeTabContentScript.playHoleBtnGo)
        {
            // While a scene download is in progress, an informational confirm window is shown
            // instead of the play-hole confirmation.
            if (DownLoadSceneHelper.IsDownloadingScene())
            {
                string title = I18NUtil.GetValue(I18NConstDefine.confirm_window_title_downloading_scene_rs);
                string content = I18NUtil.GetValue(I18NConstDefine.confirm_window_content_downloading_scene_rs);
                MainSceneWindowManager.instance.confirmWindow.Show(title,content); 
            }
            else
            {
                MainSceneWindowManager.instance.playHoleConfirmWindow.Show();
            }
        }
        else if (go == gradeTabContentScript.dlSceneBtnGo)
        {
            gradeTabContentScript.OnClickDlRsBtn();
        }
        else if (go == backBtnGo)
        {
            Back();
        }
		else if (go == ruleBtnGo && expectedRunnable == null) {
			expectedRunnable = ToTournamentRuleWindow;
			Hide ();
		}
	}

    public override void Back()
	{
		// The touchability check and the pending-runnable check mirror the guard on the rule
		// button.
		if (expectedRunnable == null && IsWindowTouchable())
        {
            expectedRunnable = ToTnmtPreviewWindow;
			Hide ();
		}
	}

	private void ToTnmtPreviewWindow()
    {
        MainSceneWindowManager.instance.tnmtPreviewWindow.Show();
    }

	private void ToTournamentRuleWindow()
	{
		MainSceneWindowManager.instance.tournamentRulesWindow.Show(TournamentRulesWindow.show_from_tnmt_grade_window);
	}

    public void UpdateCoinNum()
    {
        isNeedUpdateCoin = false;
        // The label text is the user's coin count formatted with thousands separators.
        coinNumLabel.text = StringUtil.GetNumberWithComma(UserInfo.baseData.Coin).ToString();
    }

    public void HideToMatchWindow()
    {
        // Unlike Back and the rule button, this overwrites any runnable that is already pending.
        expectedRunnable = ToMatchingWindow;
        Hide();
    }

    private void ToMatchingWindow()
    {
        // The current tournament grade picks the 9-hole vs-mode entry, and that entry's id is
        // passed to the matching window.
        int tnmtGrade = TournamentInfo.GetTournamentStatus().Grade;
        var vsModeData = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, tnmtGrade);
        MainSceneWindowManager.instance.matchingWindow.Show(vsModeData.m_Id);
    }

    public void HideToShopCoinWindow()
    {
        expectedRunnable = ToShopCoinWindow;
        Hide();
    }

    private void ToShopCoinWindow()
    {
        MainSceneWindowManager.instance.shopWindow.ShowToCoin();
    }
}
