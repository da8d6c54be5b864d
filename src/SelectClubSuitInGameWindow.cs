/*
 * Lets the player switch between club suits during a match and shows the clubs of the active suit.
 * Awake builds eight club type items in a three-column grid. UpdateInfo reads the striker's suit
 * state, fills each item by its club's type and selects the matching tab. A tab click sends a
 * select request with the suit id and elapsed round time. An ok response then refreshes the view
 * and plays a shake on every item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.golf.proto;
using com.golf.proto.Constant;
using DG.Tweening;

public class SelectClubSuitInGameWindow : BaseWindow
{
	/// <summary>
	/// Resting scale of the items; the shake grows them to 0.9911 and then returns them here.
	/// </summary>
	private const float club_type_item_init_scale = 0.85f;
	
	public Transform animNodeTf;
	public UIWidget blackBgWd;

	public UILabel titleLabel;
	
	public GameObject closeBtnGo;

	private Tab curTab;
	/// <summary>
	/// Tab index i maps to clubSuitItemList[i], so the suit list needs at least as many entries as
	/// there are tabs.
	/// </summary>
	public Tab[] clubSuitTabs = new Tab[2];

	private IList<CCClubSuitItem> clubSuitItemList;

	public GameObject clubTypeItemsParentGo;
	public GameObject clubTypeItemPrefab;
	private BetterList<ClubTypeItemSc> clubTypeItemScList = new BetterList<ClubTypeItemSc>();

	public UILabel tipLabel;

	public float club_type_item_x1;
	public float club_type_item_x_span;
	public float club_type_item_y1;
	public float club_type_item_y_span;
	/// <summary>
	/// Prefix plus item index gives each item's shake its own DOTween id, so one item's shake can
	/// be killed without touching the others.
	/// </summary>
	private string club_suit_item_anim_id_pre = "club_suit_item_anim_id_pre_";

	protected override void Awake()
	{
		base.Awake();

		// All eight items are created once, and every later update reuses them.
		GenerateClubTypeItem(clubTypeItemsParentGo, clubTypeItemPrefab, 8, clubTypeItemScList);
		
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;

		for (int i = 0; i < clubSuitTabs.Length; ++i)
		{
			UIEventListener.Get(clubSuitTabs[i].gameObject).onClick = OnClickTab;
		}
	}

	public override void Start()
	{
		base.Start();
	}

	private void GenerateClubTypeItem(GameObject parentGo, GameObject prefabGo, int num, BetterList<ClubTypeItemSc> list)
	{
		for (int i = 0; i < num; ++i)
		{
			GameObject itemGo = NGUITools.AddChild(parentGo, prefabGo);
			// For example, i = 7 gives row 2, column 1, which places the item at x1 + x_span and
			// y1 - 2 * y_span.
			int rowNum = i / 3;
			int columnNum = i % 3;

			itemGo.transform.localScale = new Vector3(club_type_item_init_scale, 
			                                          club_type_item_init_scale, 
			                                          club_type_item_init_scale);
			SetRowAndColumn(itemGo.transform, rowNum, columnNum);
			
			list.Add(itemGo.GetComponent<ClubTypeItemSc>());
		}
	}

	private void SetRowAndColumn(Transform tf, int row, int column)
	{
		tf.localPosition = new Vector3(club_type_item_x1 + column * club_type_item_x_span,
		                               club_type_item_y1 - row * club_type_item_y_span,
		                               0);
	}

	private void InitWindow()
	{
		InitBaseWindow();

		InitWindowText();
		UpdateInfo();
	}

	private void InitWindowText()
	{
		titleLabel.text = I18NUtil.GetValue("slct_club_suit_in_game_wd_title");

		for (int i = 0; i < clubSuitTabs.Length; ++i)
		{
			Tab tab = clubSuitTabs[i];
			// Tabs are labelled "1", "2" by position, not by suit id.
			tab.SetTabText((i + 1).ToString());
		}

		tipLabel.text = I18NUtil.GetValue("select_club_suit_in_game_window_tip");
	}

	private void UpdateInfo()
	{
		CCRoomUserDataLocal roomUserData = GolfPVPInfo.GetStrickerRoomUserData();
		// Stored so that OnClickTab can map the clicked tab index to a suit id.
		clubSuitItemList = roomUserData.clubSuitInGameState.ClubSuitData.SuitsList;
		int curId = roomUserData.clubSuitInGameState.ClubSuitData.CurId;
		int curIndex = 0;
		// If no tab's suit matches CurId, curIndex stays 0 and the first suit's clubs are shown.
		IList<int> curUsedClubIdsList = clubSuitItemList[0].ClubIdsList;
		for (int i = 0; i < clubSuitTabs.Length; ++i)
		{
			CCClubSuitItem clubSuitItem = clubSuitItemList[i];
			if (clubSuitItem.SuitId == curId)
			{
				curIndex = i;
				curUsedClubIdsList = clubSuitItem.ClubIdsList;
			}
		}
		
		for (int i = 0; i < curUsedClubIdsList.Count; ++i)
		{
			int clubId = curUsedClubIdsList[i];
			ClubCfgData clubCfgData = ClubCfgData.GetDataById(clubId);
			// The item slot is chosen by the club's config type, so m_Type must lie within 0..7.
			ClubTypeItemSc clubTypeItemSc = clubTypeItemScList[clubCfgData.m_Type];
			
			clubTypeItemSc.UpdateClubInfo(clubCfgData);
			clubTypeItemSc.SetTouchDisable();
		}
		
		// Also sets curTab, which OnClickTab compares against to skip redundant requests.
		SetCurUseTab(curIndex);
	}

	private void SetCurUseTab(int targetIndex)
	{
		for (int i = 0; i < clubSuitTabs.Length; ++i)
		{
			Tab tab = clubSuitTabs[i];
			if (i == targetIndex)
			{
				tab.SetSelectedState();
				curTab = tab;
			}
			else
			{
				tab.SetUnSelectedState();
			}
		}
	}
	
	public void OnReceiveSelectClubResp(CCSelectClubSuitInGameResponse resp)
	{
		// On a non-ok result the view and the selected tab stay unchanged.
		if (resp.Result == ResultCode.ok)
		{
			UpdateInfo();
			PlayClubItemShakeAnim();
		}
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnim();
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}

	public override void HideWithAction(System.Action action)
	{
		if (expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
	}

	private void PlayWindowShowAnim()
	{
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, false);

		DoTweenUtil.BlackBgShowTween(blackBgWd, false);
	}

	private void OnFinishWindowShowAnim()
	{
		OnFinishAppearing();
	}

	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);

		DoTweenUtil.BlackBgHideTween(blackBgWd);
	}

	private void OnFinishWindowHideAnim()
	{
		OnFinishDisappearing();
	}

	public void OnClickBtnGo(GameObject go)
	{
		if (go == closeBtnGo)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}

	private void OnClickTab(GameObject go)
	{
		for (int i = 0; i < clubSuitTabs.Length; ++i)
		{
			Tab tab = clubSuitTabs[i];
			if (tab.gameObject == go)
			{
				// Clicking the selected tab sends nothing; tabs only change when
				// OnReceiveSelectClubResp handles an ok response.
				if (curTab.gameObject != go)
				{
					// The elapsed round time is sent along with the chosen suit id.
					long pvpPastTime = GolfPVPInfo.GetPVPRoundPastTime();
					int targetId = clubSuitItemList[i].SuitId;
					NetMgr.Instance().SendMsgHandle.SelectClubSuitInGameReq(targetId, pvpPastTime);
				}
				break;
			}
		}
	}

	private void PlayClubItemShakeAnim()
	{
		for (int i = 0; i < clubTypeItemScList.size; ++i)
		{
			string animId = club_suit_item_anim_id_pre + i;
			// Kills any running shake with this id and resets the scale first, so repeated
			// responses restart the shake cleanly instead of stacking tweens.
			DOTween.Kill(animId);

			Transform tf = clubTypeItemScList[i].transform;
			tf.transform.localScale = new Vector3(club_type_item_init_scale, 
			                                      club_type_item_init_scale, 
			                                      club_type_item_init_scale);

			Sequence seq = DOTween.Sequence();
			// The shake takes 0.13 s up and 0.23 s back, 0.36 s in total.
			seq.Append(tf.DOScale(0.9911f, 0.13f));
			seq.Append(tf.DOScale(club_type_item_init_scale, 0.23f));
			seq.SetId(animId);
		}
	}

	public override void Back()
	{
		// Only the close path applies here; unlike the tip windows, no other window is notified.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
