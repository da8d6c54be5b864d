/*
 * Shows a framed, scrollable list of every league badge after a league result. Awake builds one
 * item per league config entry. Each Show picks a title from whether the player's league level
 * rose, held or fell, refreshes every item, centers the list on the player's badge and plays the
 * open tween. The callback set through SetFinishFrameAnimAction is invoked without a null check,
 * so it must be set before a tween finishes; it receives true after showing and false after
 * hiding.
 */
using UnityEngine;
using System;
using com.golf.main;
using com.golf.proto;
using DG.Tweening;

public class LeagueResultWindowAllBadgeSc : MonoBehaviour {
	
	public UILabel titleLabel;
	public UILabel frameLabel;
	public UIScrollView leagueScrollView;
	private UIPanel leagueScrollViewPanel;
	public GameObject leagueScrollViewContainer;
	public GameObject badgeItemPrefab;

	public Action<bool> finishFrameAnimAction;

	void Awake () {
		float posY = 0;
		int count = LeagueCfgData.GetCount();
		for(int index = 0; index < count; index++)
		{
			GameObject itemGo = (GameObject)GameObject.Instantiate(badgeItemPrefab);
			NGUIUtil.InitAddChild(leagueScrollViewContainer, itemGo);
			// 拖动生效
			itemGo.GetComponent<UIDragScrollView>().scrollView = leagueScrollView;
			// Items sit 130 units apart going down, with the first at y = -130.
			posY -= 130;
			itemGo.transform.localPosition = new Vector3(0, posY, 0);
		}
		leagueScrollViewPanel = leagueScrollView.GetComponent< UIPanel >();
	}

	void Start () {
	}
	
	void Update () {
	}
	
	public void Show()
	{
		NGUITools.SetActive(this.gameObject, true);
		InitDefaultText();
		UpdateInfo();
		PlayShowAnim();
	}
	private void InitDefaultText()
	{
		frameLabel.text = I18NUtil.GetValue("league_result_window_all_badge_frame_title");
	}
	// 升级，保级，降级
	private void UpdateInfo()
	{
		CCLeagueLeaderboardState selfLeagueStatus = LeaderboardInfo.GetLeaderboardStatus().LwLeagueState;
		if(selfLeagueStatus.LeagueLv < selfLeagueStatus.LeagueLvFinal)
		{// 升级
			titleLabel.text = I18NUtil.GetValue("league_result_window_upgrade_badge");
		}
		else if(selfLeagueStatus.LeagueLv == selfLeagueStatus.LeagueLvFinal)
		{// 保级
			titleLabel.text = I18NUtil.GetValue("league_result_window_stay_badge");
		}
		else
		{// 降级
			titleLabel.text = I18NUtil.GetValue("league_result_window_down_badge");
		}
		
		int count = LeagueCfgData.GetCount();
		for(int index = 0; index < count; index++)
		{
			LeagueCfgData leagueCfgData = LeagueCfgData.GetDataByIndex(index);
			// Assumes child index matches config index, which holds only while the container holds
			// just the Awake-built items in order.
			GameObject itemGo = leagueScrollViewContainer.transform.GetChild(index).gameObject;
			BadgeItemSc badgeItemSc = itemGo.GetComponent<BadgeItemSc>();
			
			badgeItemSc.UpdateInfo(leagueCfgData);
		}
		// Resets the list to its start before centering on the player's item.
		leagueScrollView.ResetPosition();
		ScrollToSelfItem();
	}
	// 定位到本次得到的联赛级别
	private void ScrollToSelfItem()
	{
		int count = leagueScrollViewContainer.transform.childCount;
		for(int index = 0; index < count; index++)
		{
			Transform itemTF = leagueScrollViewContainer.transform.GetChild(index);
			BadgeItemSc badgeItemSc = itemTF.GetComponent< BadgeItemSc >();
			// CenterOn is called for each matching item, so with several matches the last one is
			// the final call.
			if(badgeItemSc.isEqualSelfLeagueLvl())
			{
				ScrollViewUtil.CenterOn(leagueScrollView, itemTF.TransformPoint(Vector3.zero), true);
			}
		}
	}
	
	public void Hide()
	{
		PlayHideAnim();
	}
	
	private void PlayShowAnim()
	{
		// RebuildScrollView is handed to the tween helper so the scroll panel can be marked dirty
		// while the frame animates.
		DoTweenUtil.FrameShowTween(this.transform, OnFinishFrameShowAnim, RebuildScrollView, false);
	}
	private void PlayHideAnim()
	{
		DoTweenUtil.FrameHideTween(this.transform, OnFinishFrameHideAnim, RebuildScrollView);
	}
	private void RebuildScrollView()
	{
		leagueScrollViewPanel.SetDirty();
	}
	public void SetFinishFrameAnimAction(Action<bool> action)
	{
		finishFrameAnimAction = action;
	}
	
	public void OnFinishFrameShowAnim()
	{
		finishFrameAnimAction(true);
	}
	public void OnFinishFrameHideAnim()
	{
		// Turned off before the callback so the listener sees the window already hidden.
		NGUITools.SetActive(this.gameObject, false);
		finishFrameAnimAction(false);
	}
}
