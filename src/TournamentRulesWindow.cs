/*
 * Shows the tournament rules: localized rule paragraphs and the qualify, knockout and final round
 * labels inside a scroll view. Show takes one of five source codes and stores it so that Continue
 * and Back can return to the window that opened it. Each show also saves the current time as the
 * last time the rules were shown, and flushes the settings. Continue and Back pick the same target
 * for every source except the game main window: Continue then goes on to the tournament preview,
 * while Back returns to the main window.
 */
using UnityEngine;
using DG.Tweening;

public class TournamentRulesWindow : BaseWindow
{
    /// <summary>
    /// Source codes for Show. A value outside these five leaves expectedRunnable null, so Continue
    /// or Back still hides the window with nothing queued.
    /// </summary>
    public const int show_from_game_main_window = 1;
    public const int show_from_tnmt_preview_window = 2;
    public const int show_from_tnmt_rounds_window = 3;
    public const int show_from_select_tnmt_level_window = 4;
    public const int show_from_tnmt_grade_window = 5;

    public GameObject backBtn;
    public GameObject ContinueBtn;
    public UILabel tapToContinueLabel;

	public GameObject infoFrameGo;
    public UILabel windowTitleLabel;

    public UILabel ruleLabel;
    public UILabel welcomeLabel;
    public UILabel descOneLabel;
	public UILabel descTwoLabel;
	public UILabel descThreeLabel;
	public UILabel descFourLabel;

	public UILabel qualifyHoleLabel;
	public UILabel qualifyNameLabel;

	public UILabel knockoutHoleLabel;
	public UILabel knockoutNameLabel;

	public UILabel finalHoleLabel;
	public UILabel finalNameLabel;

    public UIScrollView scrollView;

    /// <summary>
    /// Set on every InitWindow; read by OnClickContinueBtn and Back.
    /// </summary>
    int showFromWindowType; 

	public override void Start()
	{
		base.Start();

		UIEventListener.Get(backBtn).onClick = OnClickBack;
		UIEventListener.Get(ContinueBtn).onClick = OnClickContinueBtn;
	}

    public void Show(int showFromWindowType)
	{
		if(IsShowAble())
		{
			BaseShow();
            InitWindow(showFromWindowType);
			PlayWindowShowAnimation();

            // The show time is written and flushed at once, so it is kept even if the app quits
            // right after.
            GameData.Instance().settingData.lastShowTnmtRuleTime = MyTimeUtil.CurrentTimeMillis();
            GameData.Instance().settingData.SaveWithFlush();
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

	public void InitWindow(int showFromWindowType)
	{
        InitBaseWindow();

		InitWindowDefaultTexts();

        this.showFromWindowType = showFromWindowType;

        // Scrolls back to the start so every showing begins at the top of the rules.
        scrollView.ResetPosition();
	}


	void InitWindowDefaultTexts()
	{
		windowTitleLabel.text = I18NUtil.GetValue("tnmt_title");
        ruleLabel.text = I18NUtil.GetValue("tnmt_rule");
        welcomeLabel.text = I18NUtil.GetValue("tnmt_rule_window_welcome");
        descOneLabel.text = I18NUtil.GetValue("tnmt_rule_window_desc_one");
		descTwoLabel.text = I18NUtil.GetValue("tnmt_rule_window_desc_two");
		descThreeLabel.text = I18NUtil.GetValue("tnmt_rule_window_desc_three");
        descFourLabel.text = I18NUtil.GetValue("tnmt_rule_window_desc_four");
        tapToContinueLabel.text = I18NUtil.GetValue("btn_tap_to_continue");

        qualifyHoleLabel.text = I18NUtil.GetValue("tnmt_9_hole");
        qualifyNameLabel.text = I18NUtil.GetValue("tnmt_qualify");
		
        knockoutHoleLabel.text = I18NUtil.GetValue("tnmt_18_hole");
        knockoutNameLabel.text = I18NUtil.GetValue("tnmt_knockout");
		
        // Knockout and final rounds share the 18-hole text; the qualify round uses the 9-hole
        // text.
        finalHoleLabel.text = I18NUtil.GetValue("tnmt_18_hole");
        finalNameLabel.text = I18NUtil.GetValue("tnmt_final");

	}

	void PlayWindowShowAnimation()
	{
		// RebuildScrollView is passed to the tween helpers as an extra callback, next to the
		// finish callback.
		DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishInfoFrameShowAnim, RebuildScrollView, false);
	}
	void PlayWindowHideAnimation()
	{
		DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishInfoFrameHideAnim, RebuildScrollView);
	}

    void RebuildScrollView()
    {
        // Marking the NGUI panel dirty makes it rebuild its widgets at the frame's current
        // position.
        scrollView.panel.SetDirty();
    }

    void Update()
    {
    }

	public void OnClickContinueBtn(GameObject go)
	{
        // Ignored while a transition is pending, so a double tap queues only one target.
        if (expectedRunnable == null)
        {
            if (showFromWindowType == show_from_game_main_window)
            {
                // Coming from the main window, Continue goes on to the preview rather than back to
                // the main window.
                expectedRunnable = ToTnmtPreviewWindow;
            }
            else if (showFromWindowType == show_from_tnmt_preview_window)
            {
                expectedRunnable = ToTnmtPreviewWindow;
            }
            else if (showFromWindowType == show_from_tnmt_rounds_window)
            {
                expectedRunnable = ToTnmtRoundsInfoWindow;
            }
            else if (showFromWindowType == show_from_select_tnmt_level_window)
            {
                expectedRunnable = ToSelectTnmtLevelWindow;
            }
            else if (showFromWindowType == show_from_tnmt_grade_window)
            {
                expectedRunnable = ToTnmtGradeInfoWindow;
            }

            // Hides even when no source matched.
            Hide();
        }
	}

	void OnFinishInfoFrameShowAnim()
	{
		OnFinishAppearing();
	}

	void OnFinishInfoFrameHideAnim()
	{
		OnFinishDisappearing();
	}

	public void OnClickBack(GameObject go)
	{
		Back();
	}

	public override void Back()
	{
		if(expectedRunnable == null && IsWindowTouchable())
		{
            if (showFromWindowType == show_from_game_main_window)
            {
                // Back from the main-window source returns to the main window; this is the one
                // case where it differs from Continue.
                expectedRunnable = ToGameMainWindow;
            }
            else if (showFromWindowType == show_from_tnmt_preview_window)
            {
                expectedRunnable = ToTnmtPreviewWindow;
            }
            else if (showFromWindowType == show_from_tnmt_rounds_window)
            {
                expectedRunnable = ToTnmtRoundsInfoWindow;
            }
            else if (showFromWindowType == show_from_select_tnmt_level_window)
            {
                expectedRunnable = ToSelectTnmtLevelWindow;
            }
            else if (showFromWindowType == show_from_tnmt_grade_window)
            {
                expectedRunnable = ToTnmtGradeInfoWindow;
            }

			Hide();
		}
	}

    void ToTnmtPreviewWindow()
    {
        MainSceneWindowManager.instance.tnmtPreviewWindow.Show();
    }

	public void ToGameMainWindow()
	{
		MainSceneWindowManager.instance.gameMainWindow.Show();
	}

    public void ToTnmtRoundsInfoWindow()
    {
        MainSceneWindowManager.instance.tnmtRoundsInfoWindow.Show();
    }

    public void ToSelectTnmtLevelWindow()
    {
        MainSceneWindowManager.instance.selectTournamentLevelsWindow.Show();
    }

    public void ToTnmtGradeInfoWindow()
    {
        MainSceneWindowManager.instance.tnmtGradeInfoWindow.Show();
    }

}
