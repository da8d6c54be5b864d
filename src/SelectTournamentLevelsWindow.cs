/*
 * Four grade buttons each pass a TnmtState grade to SelectGrade, which stores that grade's config
 * and its nine-hole VsModeCfgData in the static fields before opening the fee window. Back and the
 * two HideTo methods first record in expectedRunnable the window to open next, then start the
 * frame hide tween through Hide.
 */
using UnityEngine;

/// <summary>
/// The grade choice before sign-up: a grade the player's league level reaches opens the fee
/// window for it.
/// </summary>
public class SelectTournamentLevelsWindow : BaseWindow
{
	// The grade picked here and its tournament mode, read by the fee window.
	public static TnmtGradeCfgData tnmtGradeCfgData;
	/// <summary>
	/// Looked up with the nine-hole unlock type and the chosen grade, and replaced on every
	/// accepted selection.
	/// </summary>
	public static VsModeCfgData vsModeCfgData;

	public GameObject infoFrameGo;
	public GameObject rookieBtnGo;
	public GameObject amateurBtnGo;
	public GameObject expertBtnGo;
	public GameObject masterBtnGo;
	public GameObject backBtnGo;

	public override void Start()
	{
		base.Start();
		// All five buttons share one handler, which tells them apart by comparing the clicked
		// GameObject.
		UIEventListener.Get(rookieBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(amateurBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(expertBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(masterBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			// The show tween reports its end through OnFinishAppearing; InitBaseWindow runs before
			// it starts.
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
		if (go == backBtnGo)
		{
			Back();
		}
		else if (go == rookieBtnGo)
		{
			SelectGrade(TnmtState.grade_rookie);
		}
		else if (go == amateurBtnGo)
		{
			SelectGrade(TnmtState.grade_amateur);
		}
		else if (go == expertBtnGo)
		{
			SelectGrade(TnmtState.grade_expert);
		}
		else if (go == masterBtnGo)
		{
			SelectGrade(TnmtState.grade_master);
		}
	}

	void SelectGrade(int grade)
	{
		TnmtGradeCfgData gradeCfgData = TnmtGradeCfgData.GetDataById(grade);
		// Example: LeagueLv 3 against a sign-up badge condition of 5 returns here, so both static
		// fields keep their previous values and no fee window opens.
		if (!IsWindowTouchable() || UserInfo.baseData.LeagueLv < gradeCfgData.GetSignUpBadgeCondition())
		{
			return;
		}
		tnmtGradeCfgData = gradeCfgData;
		vsModeCfgData = VsModeCfgData.GetData(UnlockType.enum_golf_round_unlock_9_holes, grade);
		MainSceneWindowManager.instance.tournamentFeeWindow.Show();
	}

	public override void Back()
	{
		// A pending expectedRunnable means a hide is already under way, so a second Back during
		// the tween does nothing.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = ToTnmtPreviewWindow;
			Hide();
		}
	}

	public void HideToShopWindowCoin()
	{
		// Unlike Back, these two methods overwrite any pending expectedRunnable and do not check
		// touchability.
		expectedRunnable = ToShopWindowCoin;
		Hide();
	}

	public void HideToTnmtPreviewWindow()
	{
		expectedRunnable = ToTnmtPreviewWindow;
		Hide();
	}

	void ToShopWindowCoin()
	{
		MainSceneWindowManager.instance.shopWindow.ShowToCoin();
	}

	void ToTnmtPreviewWindow()
	{
		MainSceneWindowManager.instance.tnmtPreviewWindow.Show();
	}
}
