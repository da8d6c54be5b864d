/*
 * Shows tournament info in three tabs (grade, prizes, rounds), each backed by its own content
 * component, next to the player's coin count. InitWindow decides which tabs are usable and which
 * is selected, based on whether the player has signed up and whether the current tournament is
 * over. While the show or hide tween runs, Update rebuilds all three scroll views every frame; the
 * finish callbacks stop this and rebuild once more. The static isNeedUpdateCoin flag lets any code
 * ask for the coin label to be redrawn on the next Update. Leaving the window sets
 * expectedRunnable to the next window's show step and hides.
 */
using System;
using UnityEngine;
using com.golf.proto;
using DG.Tweening;

public class TournamentInfoWindow : BaseWindow
{
	public GameObject infoFrameGo;

    /// <summary>
    /// Static, so one flag is shared by all instances. It starts true so the first Update fills the
    /// label, and UpdateCoinNum clears it.
    /// </summary>
    public static bool isNeedUpdateCoin = true;

    /// <summary>
    /// Currently selected tab; OnClickTab uses it to unselect the old tab and hide its content.
    /// </summary>
    GameObject curTabGo;
	public GameObject gradeTabGo;
	public GameObject prizesTabGo;
	public GameObject roundsTabGo;

	public GameObject gradeTabContentGo;
    /// <summary>
    /// Not serialized, so it is never set in the Inspector; Start fills it from gradeTabContentGo.
    /// </summary>
    [NonSerialized] public TournamentLevelTabContent gradeTabContentScript;
	public GameObject prizesTabContentGo;
    TournamentPrizeTabContent prizeTabContentScript;
	public GameObject roundsTabContentGo;
    TournamentRoundTabContent roundTabContentScript;

	public GameObject backBtnGo;

    public UILabel coinNumLabel;

    /// <summary>
    /// True while a show or hide tween runs, making Update rebuild the scroll views each frame.
    /// </summary>
    bool isRebuildScrollView;

	public override void Start()
	{
		base.Start();

		UIEventListener.Get(gradeTabGo).onClick = OnClickTab;
		UIEventListener.Get(prizesTabGo).onClick = OnClickTab;
		UIEventListener.Get(roundsTabGo).onClick = OnClickTab;

        gradeTabContentScript = gradeTabContentGo.GetComponent<TournamentLevelTabContent>();

        // The grade content owns the play-hole and download buttons, but their clicks are handled
        // by this window's OnClickBtn.
        UIEventListener.Get(gradeTabContentScript.playHoleBtnGo).onClick = OnClickBtn;
        UIEventListener.Get(gradeTabContentScript.dlSceneBtnGo).onClick = OnClickBtn;

        prizeTabContentScript = prizesTabContentGo.GetComponent<TournamentPrizeTabContent>();

        roundTabContentScript = roundsTabContentGo.GetComponent<TournamentRoundTabContent>();

        UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}

	public void Show()
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnimation();

			//first event
			FirstEventData firstEventData = GameData.Instance().firstEventData;
			// Logged only once per saved game data: the flag on firstEventData is set before the
			// Flurry event, so later shows skip it.
			if (firstEventData.hasFirstShowSignUpTnmtWindow == false)
			{
				firstEventData.hasFirstShowSignUpTnmtWindow = true;
                FlurryUtil.First_Data("first_show_signup_tnmt_window");
			}

		}
	}

	public void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnimation();
		}
	}

	void InitWindow()
	{
		InitBaseWindow();

		InitWindowDefaultText();
		InitTab();
		UpdateCoinNum();
	}

	void InitWindowDefaultText()
	{
		prizesTabGo.GetComponent<Tab>().SetTabText(I18NUtil.GetValue("tab_prizes"));
		roundsTabGo.GetComponent<Tab>().SetTabText(I18NUtil.GetValue("tab_rounds"));

        gradeTabContentScript.InitDefaultTexts();
        prizeTabContentScript.InitDefaultTexts();
        roundTabContentScript.InitDefaultTexts();
	}

	void InitTab()
	{
        // A null result means no sign-up was found. The grade and prize tabs are then disabled and
        // hidden, and the grade tab is labelled with grade 0.
        CCTournamentState tnmtGroup = TournamentInfo.GetLastSignUpTnmtState();

        bool hasInitGradeContent = true;
        bool hasInitPrizeContent = true;

        if (tnmtGroup == null)
        {
            hasInitGradeContent = false;
            gradeTabGo.GetComponent<Tab>().SetTouchDisableState();
            gradeTabContentScript.Hide();
            gradeTabGo.GetComponent<Tab>().SetTabText(TnmtInfoUtil.GetGradeText(0));
        }
		else
		{
            hasInitGradeContent = true;
            // Only when signed up does the grade content load the last sign-up and send a rank
            // request.
            gradeTabContentScript.SetLastSignUpTnmtAndSendRankRequest();
            int grade = TournamentInfo.GetTournamentStatus().Grade;
			gradeTabGo.GetComponent<Tab>().SetTabText(TnmtInfoUtil.GetGradeText(grade));
		}

		if (tnmtGroup == null)
		{
            hasInitPrizeContent = false;
            prizesTabGo.GetComponent<Tab>().SetTouchDisableState();
            prizeTabContentScript.Hide();
		}
		else
		{
            hasInitPrizeContent = true;
            prizeTabContentScript.SetPrizes();
		}

        // The grade tab is selected when signed up and the current tournament is not OVER;
        // otherwise the rounds tab, which is never disabled. For example, signed up but OVER
        // selects rounds and unselects both other tabs.
        if (hasInitGradeContent && TournamentInfo.GetCurrentTournamentState().State != TournamentState.OVER)
        {
            curTabGo = gradeTabGo;
            gradeTabGo.GetComponent<Tab>().SetSelectedState();
            gradeTabContentScript.Show();

            // A tab disabled above is skipped so its disabled look is not replaced by the
            // unselected one.
            if (hasInitPrizeContent)
            {
                prizesTabGo.GetComponent<Tab>().SetUnSelectedState();
                prizeTabContentScript.Hide();
            }

            roundsTabGo.GetComponent<Tab>().SetUnSelectedState();
            roundTabContentScript.Hide();
        }
        else
        {
            curTabGo = roundsTabGo;
            roundsTabGo.GetComponent<Tab>().SetSelectedState();
            roundTabContentScript.Show();

            if (hasInitPrizeContent)
            {
                prizesTabGo.GetComponent<Tab>().SetUnSelectedState();
                prizeTabContentScript.Hide();
            }

            if (hasInitGradeContent)
            {
                gradeTabGo.GetComponent<Tab>().SetUnSelectedState();
                gradeTabContentScript.Hide();
            }
        }
	}

	void PlayWindowShowAnimation()
	{
		DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishInfoFrameShowAnim, false);

        // Starts per-frame scroll view rebuilds in Update for the length of the tween.
        isRebuildScrollView = true;
	}
	void PlayWindowHideAnimation()
	{
		DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishInfoFrameHideAnim);

        isRebuildScrollView = true;
	}

    void Update()
    {
        if (isRebuildScrollView)
        {
            // All three scroll views are rebuilt, including those of hidden tabs.
            gradeTabContentScript.RebuildScrollView();
            prizeTabContentScript.RebuildScrollView();
            roundTabContentScript.RebuildScrollView();
        }

        if (isNeedUpdateCoin)
        {
            UpdateCoinNum();
        }
    }

	void OnFinishInfoFrameShowAnim()
	{
        OnFinishAppearing();
        // Stops the per-frame rebuilds, then rebuilds once more at the tween's final position.
        isRebuildScrollView = false;
        gradeTabContentScript.RebuildScrollView();
        prizeTabContentScript.RebuildScrollView();
        roundTabContentScript.RebuildScrollView();
	}

	void OnFinishInfoFrameHideAnim()
	{
        OnFinishDisappearing();
        isRebuildScrollView = false;
        gradeTabContentScript.RebuildScrollView();
        prizeTabContentScript.RebuildScrollView();
        roundTabContentScript.RebuildScrollView();
	}

	void OnClickTab(GameObject go)
	{
		Tab tabScript = go.GetComponent<Tab>();

		// Clicks on disabled tabs and on the tab already selected are ignored.
		if(!tabScript.IsTouchable())
		{
			return;
		}

        if (curTabGo == go)
        {
            return;
        }

		if(curTabGo != null)
		{
			curTabGo.GetComponent<Tab>().SetUnSelectedState();

			if(curTabGo == gradeTabGo)
			{
				gradeTabContentScript.Hide();
			}
			else if(curTabGo == prizesTabGo)
			{
				prizeTabContentScript.Hide();
			}
			else
			{
				roundTabContentScript.Hide();
			}
		}

		curTabGo = go;
		curTabGo.GetComponent<Tab>().SetSelectedState();

		if(curTabGo == gradeTabGo)
		{
			gradeTabContentScript.Show();
		}
		else if(curTabGo == prizesTabGo)
		{
			prizeTabContentScript.Show();
		}
		else
		{
			roundTabContentScript.Show();
		}
	}

    void OnClickBtn(GameObject go)
    {
        if (go == gradeTabContentScript.playHoleBtnGo)
        {
            // A hole cannot be started while a scene download is running; the prompt is
            // informational only, with no callbacks.
            if (DownLoadSceneHelper.IsDownloadingScene())
            {
                string title = I18NUtil.GetValue("confirm_window_title_downloading_scene_rs");
                string content = I18NUtil.GetValue("confirm_window_content_downloading_scene_rs");
                MainSceneWindowManager.instance.confirmWindow.Show(title, content, null, null);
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
	}

	public override void Back()
	{
        if (expectedRunnable == null && IsWindowTouchable())
        {
            base.Back();
            // Returning from this window always goes to the game main window.
            expectedRunnable = ToGameMainWindow;
            Hide();
        }
	}

	void ToGameMainWindow()
	{
		MainSceneWindowManager.instance.gameMainWindow.Show();
	}

    void ToTournamentRuleWindow()
    {
    }

    public void UpdateCoinNum()
    {
        // Cleared first so the label is redrawn only once per request.
        isNeedUpdateCoin = false;
        coinNumLabel.text = StringUtil.GetNumberWithComma(UserInfo.baseData.Coin).ToString();
    }

    public void HideToMatchWindow()
    {
        // Sets the follow-up without checking for a pending one, so it replaces whatever was
        // queued.
        expectedRunnable = ToMatchingWindow;
        Hide();
    }

    void ToMatchingWindow()
    {
        int grade = TournamentInfo.GetTournamentStatus().Grade;
        // The matching config is chosen by the 9-hole unlock type and the player's current grade,
        // and its id is passed to the matching window.
        VsModeCfgData cfgData = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, grade);
        MainSceneWindowManager.instance.matchingWindow.Show(cfgData.m_Id);
    }

    public void HideToShopCoinWindow()
    {
        expectedRunnable = ToShopCoinWindow;
        Hide();
    }

    void ToShopCoinWindow()
    {
        MainSceneWindowManager.instance.shopWindow.ShowToCoin();
    }

}
