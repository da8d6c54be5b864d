/*
 * Runs the tournament front window, with Start wiring the join, rounds and back buttons to one
 * handler. A click picks the next window, stores it in expectedRunnable and hides this one with a
 * frame tween; while a choice is pending or the window is not touchable, further clicks and Back
 * do nothing. Join goes to sign-up when GetTnmtResultType allows it, otherwise to grade info if
 * the player has signed up, else to the rounds overview.
 */
using UnityEngine;

/// <summary>
/// The tournament's front screen: join leads to sign-up (after the day's rules) or, once signed
/// up, to the grade screen; rounds leads to the rounds overview.
/// </summary>
public class TnmtPreViewWindow : BaseWindow
{
	public const int JOIN_RESULT_NONE = 0;
	public const int JOIN_RESULT_SIGN_UP_ABLE = 1;

	// Set by a successful sign-up.
	public static bool isCheckSignUpTnmtPrmt;

	public GameObject infoFrameGo;
	public GameObject joinBtnGo;
	public GameObject roundsBtnGo;
	public GameObject backBtnGo;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(joinBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(roundsBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}

	/// <summary>
	/// Sign-up is offered only when the player's league level suits the tournament and the level
	/// selection should still show.
	/// </summary>
	public static int GetTnmtResultType()
	{
		if (TournamentInfo.IsUserLeagueLvSuitTnmt() && TournamentInfo.IsToShowSelectTnmtLevelWindow())
		{
			return JOIN_RESULT_SIGN_UP_ABLE;
		}
		return JOIN_RESULT_NONE;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			DoTweenUtil.FrameShowTween(infoFrameGo.transform, OnFinishAppearing);
		}
	}

	void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(infoFrameGo.transform, OnFinishDisappearing);
		}
	}

	void OnClickBtn(GameObject go)
	{
		if (expectedRunnable != null || !IsWindowTouchable())
		{
			return;
		}
		if (go == joinBtnGo)
		{
			if (GetTnmtResultType() == JOIN_RESULT_SIGN_UP_ABLE)
			{
				// The cast gives the conditional one delegate type, since two method groups alone
				// have none.
				expectedRunnable = TournamentInfo.IsToShowTournamentRulesWindow() ? (System.Action)ToRulesWindow : ToSelectLevelsWindow;
			}
			else if (TournamentInfo.GetLastSignUpTnmtState() != null)
			{
				expectedRunnable = ToGradeInfoWindow;
			}
			else
			{
				expectedRunnable = ToRoundsInfoWindow;
			}
			Hide();
		}
		else if (go == roundsBtnGo)
		{
			expectedRunnable = ToRoundsInfoWindow;
			Hide();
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
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			Hide();
		}
	}

	/// <summary>
	/// Unlike the buttons, this sets expectedRunnable without checking for a pending choice.
	/// </summary>
	public void HideToShopCoinWindow()
	{
		expectedRunnable = ToShopCoinWindow;
		Hide();
	}

	// Continuing from the rules goes on to the grade choice.
	void ToRulesWindow()
	{
		MainSceneWindowManager.instance.tournamentRulesWindow.Show(TournamentRulesWindow.show_from_select_tnmt_level_window);
	}

	void ToSelectLevelsWindow()
	{
		MainSceneWindowManager.instance.selectTournamentLevelsWindow.Show();
	}

	void ToGradeInfoWindow()
	{
		MainSceneWindowManager.instance.tnmtGradeInfoWindow.Show();
	}

	void ToRoundsInfoWindow()
	{
		MainSceneWindowManager.instance.tnmtRoundsInfoWindow.Show();
	}

	void ToShopCoinWindow()
	{
		MainSceneWindowManager.instance.shopWindow.ShowToCoin();
	}
}
