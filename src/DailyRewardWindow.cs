/*
 * A window listing seven daily rewards. Awake instantiates seven item prefabs in a four-over-three
 * grid, and each Show refreshes every item from FreeBonusInfo before playing the frame and
 * background tweens. Closing by button or Back stores NullExpectedRunnable in expectedRunnable and
 * hides. A static callback forwards a free-bonus response to the manager's window instance, which
 * refreshes the items and opens the reward window with the returned items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.golf.proto;

public class DailyRewardWindow : BaseWindow
{
	public UIWidget blackBgWd;
	public Transform animNodeTf;
	public GameObject dailyItemParent;
	public GameObject dailyRewardItemPfb;
	public UILabel windowTitleLabel;
	public GameObject closeBtnGo;
	/// <summary>
	/// Index i holds day i + 1. The list is filled once in Awake and read by the update and rebuild
	/// loops.
	/// </summary>
	IList<DailyRewardsItemSc> dailyRewardItemScList = new List<DailyRewardsItemSc> (); 

	protected override void Awake()
	{
		base.Awake ();
		// layout
		float row1StartX = -155;
		float row1StepX = 103;
		float row1Y = 66;

		float row2StartX = -110;
		float row2StepX =  103;
		float row2Y = -93;

		dailyRewardItemScList.Clear();
		// Days 1–4 go in the top row at x = -155, -52, 51, 154 (y 66), and days 5–7 go in the
		// shifted bottom row at x = -110, -7, 96 (y -93).
		for (int i = 1; i <= 7; i++) {
			GameObject clone = NGUITools.AddChild (dailyItemParent, dailyRewardItemPfb);
			DailyRewardsItemSc scp = clone.GetComponent<DailyRewardsItemSc>();
			dailyRewardItemScList.Add (scp);
			if (i >= 1 && i <= 4)
				dailyRewardItemScList [i - 1].transform.localPosition = new Vector3 (row1StartX + row1StepX * (i - 1), row1Y, 0);
			else
				dailyRewardItemScList [i - 1].transform.localPosition = new Vector3 (row2StartX + row2StepX * (i - 5), row2Y, 0);
		}
	
	} 

	public override void Start ()
	{
		base.Start ();
		UIEventListener.Get( closeBtnGo).onClick =  OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble ()) 
		{
			BaseShow ();
			InitWindow ();
			PlayWindowShowAnim ();
		}
	}

	void InitWindow()
	{
		InitBaseWindow ();
		InitDafaultText();
		UpdateAllDailyReawrdItem ();
	}

	void InitDafaultText() 
	{
		windowTitleLabel.text = I18NUtil.GetValue ("daily_reward_window_title");
	}

	void UpdateAllDailyReawrdItem()
	{
		for (int i = 0; i < dailyRewardItemScList.Count; i++) {
			int day = i + 1;
			dailyRewardItemScList [i].UpdateInfo (day, FreeBonusInfo.GetDailyRewards (day));
		}
	}
	public void PlayWindowShowAnim()
	{ 
		// RebuildSV is handed to the tween helper along with the finish callback, and the hide
		// tween does the same.
		DoTweenUtil.FrameShowTween (animNodeTf, OnFinishPlayWindowShowAnim ,RebuildSV, false);
		DoTweenUtil.BlackBgShowTween (blackBgWd, false);
	}
	public void OnFinishPlayWindowShowAnim()
	{
		OnFinishAppearing ();
	}
	public void PlayWindowHideAnim()
	{ 
		DoTweenUtil.FrameHideTween (animNodeTf, OnFinishPlayWindowHideAnim, RebuildSV);
		DoTweenUtil.BlackBgHideTween (blackBgWd);
	}
	public void OnFinishPlayWindowHideAnim()
	{
		OnFinishDisappearing ();
	}
	public void RebuildSV()
	{
		for (int i = 0; i < dailyRewardItemScList.Count; i++) 
		{
			dailyRewardItemScList [i].RebuildSV ();
		}
	}
	public void Hide()
	{
		if (IsHideAble()) 
		{
			BaseHide ();
			PlayWindowHideAnim ();
		}
	}
	void Update ()
	{

	}
	public void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo) 
		{
			expectedRunnable = NullExpectedRunnable;
			Hide (); 
		}
	}

	public static void SucCallBackStaic(object respObj)
	{
		// Forwards only when the manager exists and its daily reward window is in normal display;
		// otherwise the response is dropped.
		if (MainSceneWindowManager.instance != null &&MainSceneWindowManager.instance.dailyRewardWindow.IsInNormalDisplay ()) {
			MainSceneWindowManager.instance.dailyRewardWindow.SucCallBack (respObj);
		}
	}

	public void SucCallBack(object respObj)
	{
		UpdateAllDailyReawrdItem ();
		// The items are refreshed before this cast, so a response of another type throws
		// InvalidCastException here after the refresh has run.
		CCGetFreeBonusResponse response = (CCGetFreeBonusResponse)respObj;
		MainSceneWindowManager.instance.rewardWindow.Show (response.RitemsList);
	}

	public override void Back ()
	{
		// Back requires IsWindowTouchable and an empty expectedRunnable, while the close button
		// checks neither.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = NullExpectedRunnable;
			Hide (); 
		}
	}
}
