/*
 * Builds and drives the scrolling shop screen. Awake creates a fixed set of item cells for the
 * daily, box, ball, gem and coin sections once, and every Show fills them from config and player
 * state through UpdateInfo. A three-state flag for the daily items switches between a waiting
 * indicator while new daily items are requested and the item grid once ShopInfo reports them
 * received. Update polls that flag each frame and ticks the refresh countdown about once per
 * second. When promotions are ready, a promotion block pushes the sections below it down, and the
 * scroll view is reset only when that layout changes.
 */
using System;
using DG.Tweening;
using UnityEngine;
using com.golf.proto;

public class ShopWindow : BaseWindow
{
	// new club state
	private const int new_club_state_none = 0;
	/// <summary>
	/// Refreshing means a request for new daily items is outstanding and the grid is hidden; exist
	/// means the grid is shown and filled.
	/// </summary>
	private const int new_club_state_refreshing = 1;
	private const int new_club_state_exist = 2;
	
	// use to handle adjusting widget height
	private const int prmt_height_no_calculate = -1;
	private const int prmt_height_none = 0;
	private const int prmt_height_exist = 1;
	
	// widget
	public Transform animNodeTF;
	public UIScrollView scrollView;
	// daily
	public GameObject clubItemPrefab;
	public GameObject dailyBoxItemPfb;
	public GameObject dailyRandomItemPfb;
	public GameObject dailyItemParentGo;
	/// <summary>
	/// Four club cells; UpdateNewClubInfo fills them in the order that type-204 daily entries
	/// appear.
	/// </summary>
	private BetterList<ShopWindowClubItemSc> clubItemScList = new BetterList<ShopWindowClubItemSc>();
	private ShopWindowDailyBoxItemSc dailyBoxItemSc;
	private ShopWindowDailyRandomItemSc dailyRandomItemSc;
	// wait for refresh
	public GameObject refreshWaitingGo;
	public UILabel newClubRefreshTimeLabel;
	public UILabel newClubTipLabel;
	// box
	public GameObject boxItemPrefab;
	public GameObject boxItemParentGo;
	private BetterList<ShopWindowBoxItemSc> boxItemScList = new BetterList<ShopWindowBoxItemSc>();
	// ball
	public GameObject ballItemPrefab;
	public GameObject ballItemParentGo;
	public BetterList<ShopWindowBallItemSc> ballItemScList = new BetterList<ShopWindowBallItemSc>();
	// gem
	public GameObject diamondItemPrefab;
	public GameObject diamondItemParentGo;
	public BetterList<ShopWindowDiamondItemSc> diamondItemScList = new BetterList<ShopWindowDiamondItemSc>();
	// coin
	public GameObject goldItemPrefab;
	public GameObject goldItemParentGo;
	public BetterList<ShopWindowGoldItemSc> goldItemScList = new BetterList<ShopWindowGoldItemSc>();
	// store label
	public UILabel clubStoreTitleLabel;
	public UILabel boxStoreTitleLabel;
	public UILabel boxStoreTipLabel;
	public UILabel ballStoreTitleLabel;
	public UILabel gemStoreTitleLabel;
	public UILabel coinStoreTitleLabel;
	
	// content
	public Transform bagContentTf;
	public Transform ballContentTf;
	public Transform diamondContentTf;
	public Transform goldContentTf;
	/// <summary>
	/// Local positions of the four sections, captured in Awake before any promotion shift is
	/// applied.
	/// </summary>
	private Vector3 bagContentOriginLp;
	private Vector3 ballContentOriginLp;
	private Vector3 diamondContentOriginLp;
	private Vector3 goldContentOriginLp;
	public ShopWindowPrmtContentSc shopWindowPrmtContentSc;
	public UIWidget dailyClubTitleWd;
	public UIWidget topNodeWd;
	public UIWidget diamondFrameWd;
	public UIWidget bottomNodeWd;
	
	// logic
	private int refreshNewClubState;
	private BetterList<StoreBoxCfgData> storeBoxList = new BetterList<StoreBoxCfgData>();
	
	/// <summary>
	/// Static, so other code can request a refresh; Update calls UpdateInfo on the next frame while
	/// it is set, and UpdateInfo clears it.
	/// </summary>
	public static bool isWindowDataNeedUpdate = true;
	
	protected override void Awake()
	{
		base.Awake();
		
		GenerateDailyItems();
		GenerateBoxItem();
		GenerateBallItem();
		GenerateDiamondItem();
		GenerateGoldItem();
		bagContentOriginLp = bagContentTf.localPosition;
		ballContentOriginLp = ballContentTf.localPosition;
		diamondContentOriginLp = diamondContentTf.localPosition;
		goldContentOriginLp = goldContentTf.localPosition;
		
        TopBottomNodeUtil.InitTopBottomNode(topNodeWd, bottomNodeWd, 2, TopBottomNodeUtil.bottom_node_height);
	}
	
	private void GenerateDailyItems()
	{
		// Four club cells plus one daily box cell and one daily random cell give the six daily
		// slots that UpdateNewClubInfo positions.
		for(int index = 0; index < 4; index++)
		{
			GameObject clubItemGo = NGUITools.AddChild(dailyItemParentGo, clubItemPrefab);
			clubItemScList.Add(clubItemGo.GetComponent<ShopWindowClubItemSc>());
	    	// Pointing each cell at the shared scroll view lets a drag that starts on a cell still
	    	// scroll the window.
	    	clubItemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
			UIEventListener.Get(clubItemGo).onClick = OnClickClubItem;
		}
		
		GameObject dailyBoxItemGo = NGUITools.AddChild(dailyItemParentGo, dailyBoxItemPfb);
		dailyBoxItemSc = dailyBoxItemGo.GetComponent<ShopWindowDailyBoxItemSc>();
		dailyBoxItemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
		UIEventListener.Get(dailyBoxItemGo).onClick = OnClickDailyBoxItem;
		GameObject dailyRandomItemGo = NGUITools.AddChild(dailyItemParentGo, dailyRandomItemPfb);
		dailyRandomItemSc = dailyRandomItemGo.GetComponent<ShopWindowDailyRandomItemSc>();
		dailyRandomItemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
		UIEventListener.Get(dailyRandomItemGo).onClick = OnClickDailyRandomItem;
	}
	
	private void GenerateBoxItem()
	{
		for(int index = 0; index < 3; index++)
		{
			GameObject boxItemGo = NGUITools.AddChild(boxItemParentGo, boxItemPrefab);
			// Three cells in one row at x = -150, 0 and 150.
			boxItemGo.transform.localPosition = new Vector3(-150 + index * 150, 40f, 0f);
			boxItemScList.Add(boxItemGo.GetComponent<ShopWindowBoxItemSc>());
	    	boxItemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
			UIEventListener.Get(boxItemGo).onClick = OnClickBoxItem;
		}
	}
	
	private void GenerateBallItem()
	{
		for(int index = 0; index < 6; index++)
		{
			GameObject itemGo = NGUITools.AddChild(ballItemParentGo, ballItemPrefab);
			// Two rows of three: index 4 gives x = -150 + (4 % 3) * 150 = 0 and, being 3 or more,
			// y = -65.
			float x = -150 + (index % 3) * 150;
			float y = 140f;
			if(index >= 3)
			{
				y = -65f;
			}
			itemGo.transform.localPosition = new Vector3(x, y, 0f);
			ShopWindowBallItemSc itemSc = itemGo.GetComponent<ShopWindowBallItemSc>();
			ballItemScList.Add(itemSc);
	    	itemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
			UIEventListener.Get(itemGo).onClick = OnClickBallItem;
		}
	}
	
	private void GenerateDiamondItem()
	{
		for(int i = 0; i < 6; i++)
		{
			GameObject itemGo = NGUITools.AddChild(diamondItemParentGo, diamondItemPrefab);
			// Same two-row grid of three as the ball cells.
			float x = -150 + (i % 3) * 150;
			float y = 140f;
			if(i >= 3)
			{
				y = -65f;
			}
			itemGo.transform.localPosition = new Vector3(x, y, 0f);
			ShopWindowDiamondItemSc itemSc = itemGo.GetComponent<ShopWindowDiamondItemSc>();
			diamondItemScList.Add(itemSc);
	    	itemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
			UIEventListener.Get(itemGo).onClick = OnClickDiamondItem;
		}
	}
	
	private void GenerateGoldItem()
	{
		for(int i = 0; i < 6; i++)
		{
			GameObject itemGo = NGUITools.AddChild(goldItemParentGo, goldItemPrefab);
			// Same two-row grid of three as the ball cells.
			float x = -150 + (i % 3) * 150;
			float y = 140f;
			if(i >= 3)
			{
				y = -65f;
			}
			itemGo.transform.localPosition = new Vector3(x, y, 0f);
			ShopWindowGoldItemSc itemSc = itemGo.GetComponent<ShopWindowGoldItemSc>();
			goldItemScList.Add(itemSc);
	    	itemGo.GetComponent<UIDragScrollView>().scrollView = scrollView;
			UIEventListener.Get(itemGo).onClick = OnClickGoldItem;
		}
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	/// <summary>
	/// Data is filled before the show tween starts; a pending gem or coin request is then applied
	/// with an instant scroll, so the window opens already positioned.
	/// </summary>
	public void Show()
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnim();
			
			// If both flags are set the gem section wins, and the coin flag stays set until a
			// later ScrollToCoin clears it.
			if(isToDiamondWhenShow)
			{
				ScrollToDiamond(true);
			}
			else if(isToCoinWhenShow)
			{
				ScrollToCoin(true);
			}
		}
	}
	
	/// <summary>
	/// Set by ShowToDiamond so that Show jumps to the gem section; ScrollToDiamond clears it.
	/// </summary>
	private bool isToDiamondWhenShow;
	public void ShowToDiamond()
	{
		// When the window is fully shown it is already on screen, so only an animated
		// scroll is needed; otherwise it is shown first and the scroll runs inside Show.
		if(windowState == WindowState.finish_appearing)
		{
			ScrollToDiamond(false);
		}
		else
		{
			isToDiamondWhenShow = true;
			Show();
		}
	}
	
	private bool isToCoinWhenShow;
	/// <summary>
	/// Mirrors ShowToDiamond for the coin section.
	/// </summary>
	public void ShowToCoin()
	{
		if(windowState == WindowState.finish_appearing)
		{
			ScrollToCoin(false);
		}
		else
		{
			isToCoinWhenShow = true;
			Show();
		}
	}
	
	public void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}
	
	private void PlayWindowShowAnim()
	{
		// The frame tween receives OnFinishFrameShow, which marks the window as fully appeared,
		// and UpdateScrollViewPanelDirty, which marks the clipped panels dirty.
		DoTweenUtil.FrameShowTween(animNodeTF, OnFinishFrameShow, UpdateScrollViewPanelDirty, false);
	}
	
	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTF, OnFinishFrameHide, UpdateScrollViewPanelDirty);
	}
	
	private void UpdateScrollViewPanelDirty()
	{
		// Both the scroll panel and the promotion content are marked dirty, so NGUI rebuilds their
		// clipped geometry.
		scrollView.GetComponent<UIPanel>().SetDirty();
        shopWindowPrmtContentSc.SetScrollViewDirty();
	}
	
	private void OnFinishFrameShow()
	{
		OnFinishAppearing();
	}
	
	private void ScrollToDiamond(bool instant)
	{
		// The section's local origin, converted to world space, is the point the scroll view is
		// centred on; the flag is cleared so a later Show does not jump again.
		Vector3 worldPos = diamondItemParentGo.transform.TransformPoint(Vector3.zero);
		ScrollViewUtil.CenterOn(scrollView, worldPos, instant);
		isToDiamondWhenShow = false;
	}
	
	private void ScrollToCoin(bool instant)
	{
		Vector3 worldPos = goldItemParentGo.transform.TransformPoint(Vector3.zero);
		ScrollViewUtil.CenterOn(scrollView, worldPos, instant);
		isToCoinWhenShow = false;
	}
	
	private void OnFinishFrameHide()
	{
		OnFinishDisappearing();
	}
	
	private void InitWindow()
	{
		InitBaseWindow();
		InitWindowText();
        MainSceneWindowManager.instance.mainSceneShareContentWindow.SetInShop(this);
		MainSceneWindowManager.instance.mainSceneShareContentWindow.ShowLabel(I18NUtil.GetValue("shop_window_title"));
		// Both states are reset here, so the daily section and the scroll position are recomputed
		// from scratch on each show.
		refreshNewClubState = new_club_state_none;
		lastPrmtHeightState = prmt_height_no_calculate;
		UpdateInfo();
	}
	
	/// <summary>
	/// Refreshes every section from current data. InitStorePrmt sets curPrmtHeightState, which the
	/// check at the end compares with the previous state.
	/// </summary>
	public void UpdateInfo()
	{
		isWindowDataNeedUpdate = false;
		
		UserInfo.UpdateUIEquipedClubData();
		CheckRefreshNewClubState();
		// Refills the daily cells even when the state was already exist, because
		// SetToNewClubState_Exist fills them only on a state change.
		UpdateNewClubInfo();
		InitStoreBoxes();
		InitStoreBalls();
		InitStoreDiamond();
		InitStoreGold();
		InitStorePrmt();
		UpdateTopBottomNodePosition();
		// The scroll view resets on the first pass after a show and whenever promotions appear or
		// vanish; otherwise the player's scroll position is kept across refreshes.
		if(lastPrmtHeightState == prmt_height_no_calculate ||
				lastPrmtHeightState != curPrmtHeightState)
		{
			lastPrmtHeightState = curPrmtHeightState;
			scrollView.ResetPosition();
		}
	}
	
	private int lastPrmtHeightState = prmt_height_no_calculate;
	private int curPrmtHeightState = prmt_height_no_calculate;
	/// <summary>
	/// Downward shift, in local units, applied to every section while promotion content is shown;
	/// it is public, so it can be changed in the inspector.
	/// </summary>
	public int addPrmtMoveY = 565;
	
	private void InitStorePrmt()
	{
		// move
		Vector3 prmtMoveDis = Vector3.zero;
		// With any ready promotion, the promotion block takes the bag section's original place and
		// all four sections move down by addPrmtMoveY, so a bag origin y of 0 becomes -565.
		if(PromotionInfo.GetAllReadyPrmtList().size > 0)
		{
            shopWindowPrmtContentSc.SetVisible(true);
			shopWindowPrmtContentSc.UpdatePrmt();
			shopWindowPrmtContentSc.transform.localPosition = bagContentOriginLp;
			prmtMoveDis = new Vector3(0, addPrmtMoveY, 0);
			curPrmtHeightState = prmt_height_exist;
		}
		else
		{
            shopWindowPrmtContentSc.SetVisible(false);
			curPrmtHeightState = prmt_height_none;
		}
		
		// Always computed from the captured originals, so repeated refreshes never stack shifts.
		bagContentTf.localPosition = bagContentOriginLp - prmtMoveDis;
		ballContentTf.localPosition = ballContentOriginLp - prmtMoveDis;
		diamondContentTf.localPosition = diamondContentOriginLp - prmtMoveDis;
		goldContentTf.localPosition = goldContentOriginLp - prmtMoveDis;
	}
	
	private void UpdateTopBottomNodePosition()
	{
		// The top node goes on the daily club title. The bottom node is half the gem frame's
		// height below the frame's position in the parent's space, using integer division on the
		// height: parent y -1000, frame y 200 and height 301 give -1000 + 200 - 150 = -950.
		Vector3 clubTitleLp = dailyClubTitleWd.transform.localPosition;
		topNodeWd.transform.localPosition = clubTitleLp;
		clubTitleLp = diamondFrameWd.parent.transform.localPosition
			+ diamondFrameWd.transform.localPosition;
		clubTitleLp.y -= diamondFrameWd.height / 2;
		bottomNodeWd.transform.localPosition = clubTitleLp;
	}
	
	private void InitWindowText()
	{
		clubStoreTitleLabel.text = I18NUtil.GetValue("shop_window_new_club_store");
		boxStoreTitleLabel.text = I18NUtil.GetValue("shop_window_box_store");
		boxStoreTipLabel.text = I18NUtil.GetValue("shop_window_box_store_tip");
		ballStoreTitleLabel.text = I18NUtil.GetValue("shop_window_ball_store");
		gemStoreTitleLabel.text = I18NUtil.GetValue("shop_window_gem_store");
		coinStoreTitleLabel.text = I18NUtil.GetValue("shop_window_coin_store");
		newClubTipLabel.text = I18NUtil.GetValue("shop_window_new_club_tip");
	}
	
	private void InitStoreBalls()
	{
		// Cells take ball ids by position, so the id list must hold at least as many entries as
		// there are cells.
		BetterList<int> ballIdList = StoreBallCfgData.GetBallIdList();
		for(int index = 0; index < ballItemScList.size; index++)
		{
			ballItemScList[index].UpdateInfo(ballIdList[index]);
		}
	}
	
	private void InitStoreGold()
	{
		for(int index = 0; index < goldItemScList.size; index++)
		{
			goldItemScList[index].UpdateInfo(StoreCoinCfgData.GetDataByIndex(index));
		}
	}
	
	private void InitStoreDiamond()
	{
		for(int index = 0; index < diamondItemScList.size; index++)
		{
			// Only the first gem cell hides the original price; every other cell passes true.
			bool isDisplayOriginPrice = index == 0 ? false : true;
			diamondItemScList[index].UpdateInfo(StoreGemCfgData.GetDataByIndex(index), isDisplayOriginPrice);
		}
	}
	
	private void InitStoreBoxes()
	{
		// Box offers depend on the highest unlocked VS mode. The shared list is cleared before
		// GetThreeBox receives it, and each of the three cells reads its own entry by index.
		int maxVsModeId = VsModeInfo.GetMaxUnlockVsModeId();
		storeBoxList.Clear();
		StoreBoxCfgData.GetThreeBox(storeBoxList, maxVsModeId);
		for(int index = 0; index < boxItemScList.size; index++)
		{
			boxItemScList[index].UpdateInfo(storeBoxList[index]);
		}
	}
	
	/// <summary>
	/// When ShopInfo wants new daily items, the grid and countdown are hidden, the waiting
	/// indicator is shown and one request is sent. The state guard stops further requests while one
	/// is outstanding; otherwise the state moves to exist.
	/// </summary>
	private void CheckRefreshNewClubState()
	{
		if(ShopInfo.IsNeedToRefreshNewClub())
		{
			if(refreshNewClubState != new_club_state_refreshing)
			{
				refreshNewClubState = new_club_state_refreshing;
				NGUITools.SetActive(dailyItemParentGo, false);
				NGUITools.SetActive(newClubRefreshTimeLabel.gameObject, false);
				NGUITools.SetActive(refreshWaitingGo, true);
				ShopInfo.SendReqToGetNewClub();
			}
		}
		else
		{
			SetToNewClubState_Exist();
		}
	}
	
	private void SetToNewClubState_Exist()
	{
		// The guard makes the switch happen once; calls made while the state is already exist do
		// nothing.
		if(refreshNewClubState != new_club_state_exist)
		{
			refreshNewClubState = new_club_state_exist;
			NGUITools.SetActive(dailyItemParentGo, true);
			NGUITools.SetActive(newClubRefreshTimeLabel.gameObject, true);
			NGUITools.SetActive(refreshWaitingGo, false);
			UpdateNewClubInfo();
		}
	}
	
	private void UpdateNewClubInfo()
	{
		if(refreshNewClubState == new_club_state_exist)
		{
			// Walks six slots in a grid of three columns, using integer division for the row: slot
			// 4 lands at x = -155 + 1 * 155 = 0 and y = -(4 / 3) * 273 = -273. Type-204 entries
			// fill the club cells in order; other entries go to the box cell when their config
			// goods type is 109 and to the random cell otherwise.
			int clubIndex = 0;
			for(int index = 0 ; index <= 5; index++)
		    {
				float x = -155 + (index % 3) * 155;
				float y = 0 - (index / 3) * 273;
		    	CCStoreDailySpcecialState allStateData = ShopInfo.GetDailyItem(index);
				if(allStateData.Item.Type == 204)
				{
			    	clubItemScList[clubIndex].gameObject.transform.localPosition = new Vector3(x, y, 0f);
					clubItemScList[clubIndex].UpdateInfo(allStateData);
					clubIndex++;
				}
				else
				{
					StoreDailySpecialRandomItemCfgData storeData = StoreDailySpecialRandomItemCfgData.GetDataById(allStateData.Item.Id);
					if(storeData.goodsItem.type == 109)
					{
						dailyBoxItemSc.gameObject.transform.localPosition = new Vector3(x, y, 0f);
						dailyBoxItemSc.UpdateInfo(allStateData);
					}
					else
					{
						dailyRandomItemSc.gameObject.transform.localPosition = new Vector3(x, y, 0f);
						dailyRandomItemSc.UpdateInfo(allStateData);
					}
				}
		    }
		
			// The countdown is refreshed immediately instead of waiting for the next one-second
			// tick.
			UpdateNewClubRefreshTime();
		}
	}
	
	// check receive new club when refreshing new club state
	private void CheckReceiveNewClub()
	{
		// Polled every frame; ShopInfo is asked whether the reply has arrived only while a request
		// is outstanding.
		if(refreshNewClubState != new_club_state_refreshing)
		{
			return;
		}
		if(ShopInfo.HasReceiveNewClub())
		{
			SetToNewClubState_Exist();
		}
	}
		
	private void UpdateNewClubRefreshTime()
	{
		// Skipped while the label is inactive, as it is during refreshing.
		if(newClubRefreshTimeLabel.gameObject.activeInHierarchy)
		{
			// Remaining time is clamped at zero: a refresh time of 1000 against an estimated
			// server time of 1030 gives -30, which is shown as 0.
			long newClubLeftTime = ShopInfo.GetClubCardRefreshTime() - NetData.GetEstimateServerTime();
			if(newClubLeftTime <= 0L)
			{
				newClubLeftTime = 0;
			}
			string clubRefreshTimeStr = StringUtil.GetTimeWithColonFormat(newClubLeftTime).ToString();
			newClubRefreshTimeLabel.text = I18NUtil.GetValue("shop_window_new_club_refresh_tip_pTime", clubRefreshTimeStr);
		}
	}
	
	private float newClubRefreshTimeAccu;
	
	/// <summary>
	/// Runs in this order each frame: a full refresh if one is flagged, then the receive check,
	/// then the countdown tick.
	/// </summary>
	private void Update()
	{
		if(isWindowDataNeedUpdate)
		{
			UpdateInfo();
		}
		CheckReceiveNewClub();
		if(IsUpdateByFixedTime())
		{
			UpdateNewClubRefreshTime();
		}
	}
	
	/// <summary>
	/// Accumulates frame time and keeps the remainder: 0.98 + 0.05 = 1.03 returns true and leaves
	/// 0.03. A single 2.5 s frame returns true once and leaves 1.5, so the next frame returns true
	/// again.
	/// </summary>
	private bool IsUpdateByFixedTime()
	{
		newClubRefreshTimeAccu += Time.deltaTime;
		if(newClubRefreshTimeAccu >= 1f)
		{
			newClubRefreshTimeAccu -= 1f;
			return true;
		}
		return false;
	}

	public void OnClickClubItem(GameObject go)
	{
		ShopWindowClubItemSc itemSc = go.GetComponent<ShopWindowClubItemSc>();
		// Taps on locked club cells do nothing.
		if(itemSc.IsUnlock())
		{
			MainSceneWindowManager.instance.clubBuyInfoWindow.Show(itemSc.GetLocId(), itemSc.GetClubCfgData());
		}
	}
	
	public void OnClickDailyBoxItem(GameObject go)
	{
		if(dailyBoxItemSc.IsUnlock())
		{
			// The daily box passes 109 here, whereas the regular box cells in OnClickBoxItem pass
			// 203.
			MainSceneWindowManager.instance.boxInfoWindow
				.Show(109, dailyBoxItemSc.GetDailyState(), dailyBoxItemSc.GetData());
		}
	}
	
	public void OnClickDailyRandomItem(GameObject go)
	{
		if(dailyRandomItemSc.IsUnlock())
		{
			MainSceneWindowManager.instance.shopDailyItemWindow
				.Show(dailyRandomItemSc.GetDailyState());
		}
	}
	
	public void OnClickBoxItem(GameObject go)
	{
		StoreBoxCfgData boxCfgData = go.GetComponent<ShopWindowBoxItemSc>().GetData();
		MainSceneWindowManager.instance.boxInfoWindow.Show(203, boxCfgData);
	}
	
	public void OnClickBallItem(GameObject go)
	{
		ShopWindowBallItemSc itemSc = go.GetComponent<ShopWindowBallItemSc>();
		BallCfgData ballCfgData = itemSc.GetBallCfgData();
		MainSceneWindowManager.instance.buyGolfWindow.Show(ballCfgData, false, false);
	}
	
	public void OnClickDiamondItem(GameObject go)
	{
		StoreGemCfgData cfgData = go.GetComponent<ShopWindowDiamondItemSc>().GetData();
		MainSceneWindowManager.instance.shopDiamondInfoWindow.Show(cfgData);
	}
	
	public void OnClickGoldItem(GameObject go)
	{
		StoreCoinCfgData cfgData = go.GetComponent<ShopWindowGoldItemSc>().GetData();
		MainSceneWindowManager.instance.shopCoinInfoWindow.Show(cfgData);
	}
	
	public override void Back()
	{
		// Ignored while another exit is pending or the window cannot be touched; otherwise the
		// main window becomes the next action.
		if(expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			Hide();
		}
	}
	
	public override void HideWithAction(System.Action action)
	{
		// Unlike Back, this overwrites any pending action without checking.
		expectedRunnable = action;
		Hide();
	}
}
