/*
 * Replay-record window with two tabs: recent matches, and collected (favourite) rounds that the
 * player can select and delete. When the window is shown it builds both lists from GolfReplayInfo,
 * or, if no record data is loaded yet, it requests the data and shows empty lists until the static
 * NotifyReceiveData refreshes it. Every list item is taken from and returned to SimpleObjectPool,
 * stacked at fixed heights, and wired to the window's scroll view. Expanding a recent match tweens
 * the items below it by relative Y offsets, so any relayout first collapses all matches. The
 * select-all and delete buttons are re-derived from the items' selection flags after each change.
 */
using System;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shown and hidden through BaseWindow; the base's expectedRunnable field also guards the back
/// paths against running twice.
/// </summary>
public class ReplayInfoWindow : BaseWindow {

	// 最近成功战绩上每一项的高度
	private const float recentOneMatchItemHeight = 90f;
	// 收集的回合上每一项的高度
	private const float collectOneRoundItemHeight = 90f;
	// 其他要加进高度的间隔距离
	private const float itemSpan = 10;
    /// <summary>
    /// Values of selectAllBtnState: the next click selects all, the next click clears the
    /// selection, or the button is disabled.
    /// </summary>
    private const int select_all = 0;
    private const int unselect_all = 1;
    private const int disable = 2;
	// 最近战绩最多显示条数
	public const int max_show_recent_replay_count = 30;

	/// <summary>
	/// Root that the show and hide frame tweens animate.
	/// </summary>
	public Transform animNodeTF; // ---------------------------窗口动画节点
	public GameObject backBtnGo; // ---------------------------返回按钮

	// 窗口标题文本
	public UILabel windowTitleLabel;

	/// <summary>
	/// Tab whose content is visible; only DisplayRecentTabContent(true),
	/// DisplayCollectTabContent(true) and OnClickTab set it.
	/// </summary>
	private Tab curSelectTab;

	public Tab recentTabSc;
	public Tab collectTabSc;
	// 收藏界面的文本
	public UILabel collectTabLabel;

	// -------------------若正在刷新，则显示提示点动画
	public GameObject refreshItemGo;

	// ------------------最近战绩相关
	public GameObject recentTabContentGo;
	public GameObject recentMatchContainerGo;
	public GameObject oneMatchItemPrefab;
	public GameObject matchOneRoundPrefab;  // ---------------每场比赛下面一个回合的预制
	public UIScrollView recentScrollView;
	public UIScrollBar recentScrollBar;

	// ------------------收藏相关相关
	public GameObject collectTabContentGo;
	public UIScrollView collectScrollView;
	public UIScrollBar collectScrollBar;
	public GameObject collectRoundContainerGo; // ---------------收藏的所有回合
	public GameObject collectOneRoundPrefab; // ------------------收藏的一个回合的预制对象
	/// <summary>
	/// Public, but Awake replaces it with a widget it creates, so any assigned value is discarded.
	/// </summary>
	public UIWidget allCollectRoundItemRectWd;

	// 删除选中回合的按钮
	public GameObject deleteBtnGo;
	public UILabel deleteBtnLabel;
	// 全选所有收藏回合的按钮
	public GameObject selectAllBtnGo;
	// 显示 全选 或 取消全选 的文本
	public UILabel selectAllBtnLabel;

	// 全选的按钮的状态 -- 可以点击全选 或者 可以点击取消全选 或者 不可以点击全选
	private int selectAllBtnState;
	// 要删除的收藏回合的合成id列表
	private BetterList<string> deleteFavCombIdList = new BetterList<string>();

	// 是否为等待数据状态，若是等待数据状态，则在服务器返回请求的数据时
	// 若当前在此窗口，则重新刷新数据
	private bool isWaitData = false;

	// 临时列表
	private BetterList<GameObject> tmpList = new BetterList<GameObject>();

	protected override void Awake() {
		base.Awake();

		// Pool sizes follow the display limits: up to 30 recent matches, 20 round items, and the
		// 100 collected rounds shown in the "/100" label.
		SimpleObjectPool.CreatePool(oneMatchItemPrefab, max_show_recent_replay_count);
		SimpleObjectPool.CreatePool(matchOneRoundPrefab, 20);
		SimpleObjectPool.CreatePool(collectOneRoundPrefab, 100);

		// Creates an empty widget on the collect container's layer as its sibling;
		// UpdateAllCollectRoundRect later sizes it to cover all collected items.
		GameObject allCollectRoundRectGo = new GameObject("AllCollectRoundRectGo");
		allCollectRoundRectGo.layer = collectRoundContainerGo.layer;
		allCollectRoundRectGo.transform.parent = collectRoundContainerGo.transform.parent;
		allCollectRoundItemRectWd = allCollectRoundRectGo.AddComponent<UIWidget>();
	}

	public override void Start() {
		base.Start();

		// Both tabs share OnClickTab, and the three buttons share OnClickBtn, which tells them
		// apart by the GameObject passed in.
		UIEventListener.Get(recentTabSc.gameObject).onClick = OnClickTab;
		UIEventListener.Get(collectTabSc.gameObject).onClick = OnClickTab;

		UIEventListener.Get(selectAllBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(deleteBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}

	/// <summary>
	/// Show this window
	/// </summary>
	public void Show() {
		// Shows only when the base allows it; the data is built before the show tween starts.
		if(IsShowAble()) {
			BaseShow();
			InitWindow();
			PlayWindowShowAnim();
		}
	}

	/// <summary>
	/// Hide this window
	/// </summary>
	public void Hide() {
		// The hide tween plays after BaseHide, and OnFinishDisappearing runs when the tween ends.
		if(IsHideAble()) {
			BaseHide();
			PlayWindowHideAnim();
		}
	}

	/// <summary>
	/// Play the window's show animation.
	/// </summary>
	public void PlayWindowShowAnim() {
		// RebuildScrollView is passed to the tween helper along with the finish callback; it marks
		// both scroll panels dirty so NGUI rebuilds them.
		DoTweenUtil.FrameShowTween(animNodeTF, OnFinishFrameShowAnim, RebuildScrollView);
	}

	private void RebuildScrollView() {
		recentScrollView.panel.SetDirty();
		collectScrollView.panel.SetDirty();
	}

	private void OnFinishFrameShowAnim() {
		OnFinishAppearing();
	}

	/// <summary>
	/// Play the window's hide animation
	/// </summary>
	public void PlayWindowHideAnim() {
		DoTweenUtil.FrameHideTween(animNodeTF, OnFinishFrameHideAnim, RebuildScrollView);
	}

	private void OnFinishFrameHideAnim() {
		OnFinishDisappearing();
	}

	/// <summary>
	/// Inits the window.
	/// </summary>
	public void InitWindow() {
		// UpdateInfo must run before the tab calls, because DisplayRecentTabContent lays out and
		// syncs the items that UpdateInfo spawns. DisplayRecentTabContent(true) also sets
		// curSelectTab, so the window always opens on the recent tab.
		InitBaseWindow();
		InitWindowText();
		UpdateInfo();

		// 开始显示最近战绩
		DisplayRecentTabContent(true);
		// 显示收集的回合界面
		DisplayCollectTabContent(false);
	}

	private void InitWindowText() {
		windowTitleLabel.text = I18NUtil.GetValue("replay_info_window_title");
		deleteBtnLabel.text   = I18NUtil.GetValue("btn_delete");
		recentTabSc.SetTabText(I18NUtil.GetValue("tab_replay_recent"));
	}

	/// <summary>
	/// 更新窗口的数据，如果没有数据则请求数据
	/// </summary>
	private void UpdateInfo() {
		// 如果数据已经请求了，则直接显示数据
		if(GolfReplayInfo.HaveContestRecordData()) {
			// Data is already cached, so this clears the waiting flag and the refresh indicator,
			// then rebuilds both lists.
			isWaitData = false;
			NGUITools.SetActive(refreshItemGo, false);

			// 更新战绩相关数据
			UpdtaeRecentTabContent();
			// 更新收藏相关数据
			UpdateCollectTabContent();
		} else {
			// No data yet: this flags the wait, shows the indicator, sends the request, and
			// empties both lists so no stale items stay visible. The buttons then fall into their
			// disabled states because no items remain.
			isWaitData = true;
			NGUITools.SetActive(refreshItemGo, true);
			// 没有有数据则请求数据
			NetMgr.Instance().SendMsgHandle.GetContestRecordRequest();

			// 收藏recentMatch里面的item
			RecycleRecentMatchItem();
			RecycleCollectRoundItem();
			// 更新收藏的回合的全选按钮状态
			UpdateSelectAllBtnState();
			// 更新删除收藏的回合的按钮的状态
			UpdateDeleteSelectenBtnState();
			// 更新当前收藏的回合的数量
			collectTabLabel.text = "0/100";
		}
	}

	// 更新最近战绩页签上的内容---------------------------------------
	private void UpdtaeRecentTabContent() {
		// Collapses and returns the old items before spawning new ones, so the container holds
		// only this build's children.
		RecycleRecentMatchItem();
		int showRecentMatchCount = GolfReplayInfo.GetRecentLocalMatchCount();
		// Limits the list to 30 entries, which matches the pool size given in Awake.
		if(showRecentMatchCount > max_show_recent_replay_count) {
			showRecentMatchCount = max_show_recent_replay_count;
		}
		// Each item receives its index i. OnClickRecentMatchItem later uses matchItemIndex as a
		// child index for its tween ranges, which relies on spawn order matching child order.
		for(int i = 0; i < showRecentMatchCount; i++) {
			GameObject visionMatchGo = SimpleObjectPool.Spawn(oneMatchItemPrefab, recentMatchContainerGo.transform);
            NGUIUtil.NotifyParentHasChanged(visionMatchGo.transform);
			RecentReplayOneMatchItemSc visionMatchSc = visionMatchGo.GetComponent<RecentReplayOneMatchItemSc>();
			visionMatchSc.UpdateInfo(i, GolfReplayInfo.GetRecentLocalMatch(i));
			visionMatchSc.SetOnClickAction(OnClickRecentMatchItem);
			visionMatchGo.GetComponent<UIDragScrollView>().scrollView = recentScrollView;
		}
		// Items spawn at the pool's positions and are then stacked, 100 units apart, by
		// UpdateRecentMatchItemPosition.
		UpdateRecentMatchItemPosition();
	}

	/// <summary>
	/// 更新收藏回合的界面的信息
	/// </summary>
	public void UpdateCollectTabContent() {
		// Recycle, rebuild, then refresh the buttons. The button states and the count label read
		// the container's child count, so they must come after the rebuild.
		RecycleCollectRoundItem();
        SetNewCollectRoundItem();
		// 更新收藏的回合的全选按钮状态
		UpdateSelectAllBtnState();
		// 更新删除收藏的回合的按钮的状态
		UpdateDeleteSelectenBtnState();

        int roundItemCount = collectRoundContainerGo.transform.childCount;
        collectTabLabel.text = roundItemCount + "/100";
	}

    /// <summary>
    /// Clears every selection each time the collect tab opens, then refreshes the buttons, syncs
    /// item text and scrolls back to the top.
    /// </summary>
    private void InitCollectTabContentOnShow() {
        SelectAllFavRoundItem(false);
        UpdateSelectAllBtnState();
        UpdateDeleteSelectenBtnState();
        SyncCollectRoundItemInfo();
        collectScrollView.ResetPosition();
    }

	// 设置可点击全选，当前的选中状态为未全选
	private void SetSelectAllBtnState() {
		// Enables the collider and labels the button for selecting all.
		selectAllBtnState = select_all;
		NGUIUtil.SetBtnEnable(selectAllBtnGo.GetComponent<Collider>());
		selectAllBtnLabel.text = I18NUtil.GetValue("btn_select_all");
	}

	// 设置可点击取消全选，当前的选中状态为已全选
	private void SetUnSelectAllBtnState() {
		selectAllBtnState = unselect_all;
		NGUIUtil.SetBtnEnable(selectAllBtnGo.GetComponent<Collider>());
		selectAllBtnLabel.text = I18NUtil.GetValue("btn_unselect_all");
	}

	// 设置全选选项不可点击
	private void SetSelectDisableState() {
		// Disables the collider only; the label keeps its last text.
		selectAllBtnState = disable;
		NGUIUtil.SetBtnDisable(selectAllBtnGo.GetComponent<Collider>());
	}

	// 调整全选选项的可点击状态
	private void UpdateSelectAllBtnState() {
		// 已收藏的回合的球的数量
		int roundItemCount = collectRoundContainerGo.transform.childCount;
		// 如果没有有收藏，全选设置为不可点击
		// 如果有收藏，则判断是否已选择了的item，如果有已选择的，则可点击取消全选
		// 如果没有选择的，则设置为可点击全选
		if(roundItemCount > 0) {
			// One selected item is enough to offer clearing the selection. With no selection it
			// offers select-all, and with no items the button is disabled.
			bool isHaveSelect = false;
			for(int i = 0; i < roundItemCount; i++) {
				bool isSelect = collectRoundContainerGo.transform.GetChild(i).GetComponent<CollectedOneRoundItemSc>().IsSelect();
				if(isSelect) {
					isHaveSelect = true;
					break;
				}
			}

			if(isHaveSelect) {
				SetUnSelectAllBtnState();
			} else {
				SetSelectAllBtnState();
			}
		} else {
			SetSelectDisableState();
		}
	}

	/// <summary>
	/// 更新删除选中回合的按钮的状态，如果当前有选择的回合，则可点击删除，否则不可点击
	/// </summary>
	public void UpdateDeleteSelectenBtnState() {
		// Stays false when the container is empty, so the delete button is disabled when nothing
		// can be deleted.
		bool isHaveSelect = false;
		int roundItemCount = collectRoundContainerGo.transform.childCount;
		if(roundItemCount > 0) {
			for(int i = 0; i < roundItemCount; i++) {
				bool isSelect = collectRoundContainerGo.transform.GetChild(i).GetComponent<CollectedOneRoundItemSc>().IsSelect();
				if(isSelect) {
					isHaveSelect = true;
					break;
				}
			}
		}

		if(isHaveSelect) {
			NGUIUtil.SetBtnEnable(deleteBtnGo.GetComponent<Collider>());
		}
		else {
			NGUIUtil.SetBtnDisable(deleteBtnGo.GetComponent<Collider>());
		}
	}

	/// <summary>
	/// 当选中一个回合球的回调
	/// </summary>
	public void SelectOneCollectRoundBallBack() {
		// 更新收藏的回合的全选按钮状态
		UpdateSelectAllBtnState();
		// 更新删除收藏的回合的按钮的状态
		UpdateDeleteSelectenBtnState();
	}

	/// <summary>
	/// 改变了一个球的收藏状态后，刷新收藏界面的数据
	/// </summary>
	public void ChangeRecentRoundFavCallBack() {
        // A change of favourite status rebuilds the collected list, then syncs the recent items so
        // their displayed state follows the local data.
        UpdateCollectTabContent();
        SyncRecentMatchItemInfo();
	}

    private void SetNewCollectRoundItem() {
        // Flattens rounds across all favourite contests into one item per round. For example, two
        // contests holding 3 and 2 rounds produce 5 items.
        int contestCount = GolfReplayInfo.GetFavLocalContestCount();
        for (int i = 0, iMax = contestCount; i < iMax; ++i)
        {
            CCExContestItemLocal exContestItemLocal = GolfReplayInfo.GetFavLocalExContestItem(i);
            for (int m = 0, mMax = exContestItemLocal.UrItems.size; m < mMax; ++m)
            {
                CCUserReplayItemLocal urLocal = exContestItemLocal.UrItems[m];
                GameObject oneFavRoundGo = SimpleObjectPool.Spawn(collectOneRoundPrefab, collectRoundContainerGo.transform);
                NGUIUtil.NotifyParentHasChanged(oneFavRoundGo.transform);
                CollectedOneRoundItemSc collectOneRoundItemSc = oneFavRoundGo.GetComponent<CollectedOneRoundItemSc>();
                collectOneRoundItemSc.UpdateInfo(exContestItemLocal, urLocal);
                oneFavRoundGo.GetComponent<UIDragScrollView>().scrollView = collectScrollView;
            }
        }
        // Layout must come first, because the rect update reads the child count and the container
        // scale to size the covering widget.
        UpdateColectRoundItemPosition();
        UpdateAllCollectRoundRect();
    }
    

	// 当请求的数据得到的时的回调
	public static void NotifyReceiveData() {
		// 如果这个时候正在当前的界面，则刷新当前界面的数据
		if (MainSceneWindowManager.instance != null) {
			// Fetches the window from the manager instance. It refreshes only while the window is
			// fully displayed and still waiting, so a response that arrives after the window is
			// hidden is ignored here.
			ReplayInfoWindow window = MainSceneWindowManager.instance.replayInfoWindow;
			if (window.IsInNormalDisplay() && window.isWaitData) {
				window.RefreshData();
			}
		}
	}

	/// <summary>
	/// 刷新窗口的数据
	/// </summary>
	private void RefreshData() {
		// Rebuilds both lists, then redisplays the current tab so its items are collapsed,
		// positioned and synced again.
		UpdateInfo();
		// 刷新回合界面
		if (curSelectTab == recentTabSc) {
            DisplayRecentTabContent(true);
            DisplayCollectTabContent(false);
		} 
		else {
            DisplayRecentTabContent(false);
            DisplayCollectTabContent(true);
		}
	}

	/// <summary>
	/// 当修改回合的名字时的回调
	/// </summary>
	public void ChangeRoundNameCallBack() {
        // Only the visible tab is synced here; each tab resyncs its items when it is displayed
        // again.
        if (curSelectTab == recentTabSc) {
            SyncRecentMatchItemInfo();
        }
        else {
            SyncCollectRoundItemInfo();
        }
	}

    public void SyncRecentMatchItemInfo() {
        for (int i = 0, iMax = recentMatchContainerGo.transform.childCount; i < iMax; ++i) {
            GameObject matchItemGo = recentMatchContainerGo.transform.GetChild(i).gameObject;
            RecentReplayOneMatchItemSc oneMatchItemSc = matchItemGo.GetComponent<RecentReplayOneMatchItemSc>();
            oneMatchItemSc.SyncInfo();
        }
    }

    public void SyncCollectRoundItemInfo() {
        int collectedRoundCount = collectRoundContainerGo.transform.childCount;
        for (int i = 0; i < collectedRoundCount; ++i) {
            collectRoundContainerGo.transform.GetChild(i).GetComponent<CollectedOneRoundItemSc>().SyncInfo();
        }
    }

	/// <summary>
	/// 收藏回收recentMatch里面的item
	/// </summary>
	private void RecycleRecentMatchItem() {
		// Collapses expanded matches before returning them to the pool.
		SetAllMatchItemNoChildRoundItem();

		// Copies the children first, so that recycling cannot shift the indices while the loop is
		// still walking them.
		tmpList.Clear();
		for(int i = 0, iMax = recentMatchContainerGo.transform.childCount; i < iMax; i++) {
			tmpList.Add(recentMatchContainerGo.transform.GetChild(i).gameObject);
		}

		for(int i = 0; i < tmpList.size; i++) {
			GameObject matchItemGo = tmpList[i];
			// Recent items recycle through their own component, while collected rounds go straight
			// to SimpleObjectPool.Recycle.
			matchItemGo.GetComponent<RecentReplayOneMatchItemSc>().Recycle();
		}
		tmpList.Clear();
	}

	private void RecycleCollectRoundItem() {
        // Snapshot of the children, taken as in RecycleRecentMatchItem.
        tmpList.Clear();

        for (int i = 0, iMax = collectRoundContainerGo.transform.childCount; i < iMax; i++) {
            tmpList.Add(collectRoundContainerGo.transform.GetChild(i).gameObject);
        }

        for (int i = 0; i < tmpList.size; i++) {
            GameObject goItem = tmpList[i];
            // The parent-change notice follows the recycle call, so NGUI sees the item's final
            // parent.
            SimpleObjectPool.Recycle(goItem);
            NGUIUtil.NotifyParentHasChanged(goItem.transform);
        }
	}

	// 将所有的收藏上面的展开的
	private void SetAllMatchItemNoChildRoundItem() {
		// Calls SetNoRoundItem on every recent match item, so none stays expanded.
		for(int i = 0, iMax = recentMatchContainerGo.transform.childCount; i < iMax; i++) {
			GameObject matchItem = recentMatchContainerGo.transform.GetChild(i).gameObject;
			RecentReplayOneMatchItemSc matchItemSc = matchItem.GetComponent<RecentReplayOneMatchItemSc>();
			matchItemSc.SetNoRoundItem();
		}
	}

	/// <summary>
	/// 判断并执行具体的战绩上的项是否可以点击的
	/// </summary>
	/// <param name="clickedMatchItemSc">Click item sc.</param>
	private void OnClickRecentMatchItem(RecentReplayOneMatchItemSc clickedMatchItemSc) {
		// Counts matches whose round state is anything other than NO_ROUND_ITEM. If two or more
		// are open, the click is ignored until the animations settle.
		int rootRecentMatchItemCount = recentMatchContainerGo.transform.childCount;
		int haveShowItem = 0;
		RecentReplayOneMatchItemSc showedMatchItemSc = null;

		// 判断是否战绩列表有展开的项 -- 有多于一个的情况下则不能点击战绩列表里面的项
		for(int i = 0; i < rootRecentMatchItemCount; i++) {
			RecentReplayOneMatchItemSc item = recentMatchContainerGo.transform.GetChild(i).GetComponent<RecentReplayOneMatchItemSc>();
			if(item.childRoundState != RecentReplayOneMatchItemSc.NO_ROUND_ITEM) {
				showedMatchItemSc = item;

				haveShowItem++;
				if(haveShowItem >= 2) {
					// 说明有 > 1的项已展开
					return;
				}
			}
		}

		// 判断是展开还是关闭
		if(showedMatchItemSc == null) {
			// ------------------------------------------展开
			float showTime = clickedMatchItemSc.ShowChildRoundItem();
			float moveDis  = -clickedMatchItemSc.GetShowMoveDis();
			// For the last item, start is count and end is count-1, so no item is tweened.
			SetMatchItemTween(showTime,clickedMatchItemSc.matchItemIndex + 1, rootRecentMatchItemCount - 1, moveDis, true);
		} else if(showedMatchItemSc == clickedMatchItemSc) {
			// ------------------------------------------关闭
			if(clickedMatchItemSc.childRoundState == RecentReplayOneMatchItemSc.DISPLAY_ROUND_ITEM) {
				// The open match collapses only from DISPLAY_ROUND_ITEM. In any other state the
				// click does nothing.
				float hideTime = clickedMatchItemSc.HideChildRoundItem();
				float moveDis  = clickedMatchItemSc.GetHideMoveDis();
				SetMatchItemTween(hideTime, clickedMatchItemSc.matchItemIndex + 1, rootRecentMatchItemCount - 1, moveDis, true);
			}
		} else {
			// ------------------------------------------关闭其他并展开单前的
			if(showedMatchItemSc.childRoundState == RecentReplayOneMatchItemSc.DISPLAY_ROUND_ITEM) {
				// Another match is open and settled: this collapses it and expands the clicked one
				// together, running both shifts over the longer of the two durations.
				float hideTime = showedMatchItemSc.HideChildRoundItem();
				float showTime = clickedMatchItemSc.ShowChildRoundItem();

				// 动画的时间取较大的那个
				float animTime = hideTime;
				if(animTime < showTime) {
					animTime = showTime;
				}

				float hideMoveDis = showedMatchItemSc.GetHideMoveDis();
				float showMoveDis = -clickedMatchItemSc.GetShowMoveDis();

				// 动画和移动应该是先移动有收藏项的上面那些未点击的，然后处理其他的

				int oldShowItemIndex = clickedMatchItemSc.matchItemIndex + 1;
				int newShowItemIndex = showedMatchItemSc.matchItemIndex + 1;
				if(oldShowItemIndex > newShowItemIndex) {
					// ------------------------ 如果旧的在要显示的上面，则要显示的瞬间移动下
					SetMatchItemTween(animTime, newShowItemIndex, oldShowItemIndex - 1, hideMoveDis, true);
					SetMatchItemTween(animTime, oldShowItemIndex, rootRecentMatchItemCount - 1, hideMoveDis + showMoveDis, true);
				} else {
					// -------------------------如果旧的在要显示的下面，则要显示的瞬间移动上
					SetMatchItemTween(animTime, oldShowItemIndex, newShowItemIndex - 1, showMoveDis, true);
					SetMatchItemTween(animTime, newShowItemIndex, rootRecentMatchItemCount - 1, hideMoveDis + showMoveDis, true);
				}
			}
		}
	}

	/// <summary>
	/// 给指定下标范围(从startIndex到endIndex)的Item子物体设置偏移动画
	/// </summary>
	/// <param name="startIndex">Start index.（从0开始）</param>
	/// <param name="endIndex">End index.</param>
	/// <param name="moveDis">Move dis.</param>
	/// <param name="killOldTween">If set to <c>true</c> kill old tween.是否停止当前的动画效果</param>
	private void SetMatchItemTween(float animTime, int startIndex, int endIndex, float moveDis, bool killOldTween) {
		// 设置动画
		for(int i = startIndex; i <= endIndex; i++) {
			// Both indices are inclusive. The old tween is killed without completing, and the
			// relative move then starts from the item's current position.
			Transform item = recentMatchContainerGo.transform.GetChild(i);
			if(killOldTween) {
				item.DOKill(false);
			}

			// 每一项的动画时间依次减少一帧
			if(animTime > 1f / 30f) {
				animTime -= 1f / 30f;
			}
			// SetRelative turns moveDis into an offset, so shifts from overlapping clicks add
			// together rather than overwrite each other.
			item.DOLocalMoveY(moveDis, animTime).SetRelative();
		}
	}

	/// <summary>
	/// Displaies the recent match container.
	/// </summary>
	/// <param name="visible">Visible.</param>
	public void DisplayRecentTabContent(bool visible) {
		// Both branches collapse and restack the items, undoing tween offsets so the list starts
		// in its plain layout.
		if(visible) {
			curSelectTab = recentTabSc;
			recentTabSc.SetSelectedState();
			NGUITools.SetActive(recentTabContentGo,  true);
			NGUITools.SetActive(recentScrollBar.gameObject,  true);

			SetAllMatchItemNoChildRoundItem();
			UpdateRecentMatchItemPosition();
            SyncRecentMatchItemInfo();
            recentScrollView.ResetPosition();
		} else {
			recentTabSc.SetUnSelectedState();
			NGUITools.SetActive(recentTabContentGo,  false);
			NGUITools.SetActive(recentScrollBar.gameObject,  false);

			SetAllMatchItemNoChildRoundItem();
			UpdateRecentMatchItemPosition();
		}
	}

	// 更新战绩列表项的坐标
	private void UpdateRecentMatchItemPosition() {
		// Stacks the items downward from y=0 in 100-unit steps (90 height plus 10 span): 0, -100,
		// -200 and so on.
		float posY = 0;
		for(int i = 0, max = recentMatchContainerGo.transform.childCount; i < max; i++) {
			Vector3 itemPos = new Vector3(0, posY, 0);
			Transform item = recentMatchContainerGo.transform.GetChild(i);
			item.localPosition            = itemPos;

			posY -= recentOneMatchItemHeight + itemSpan;
		}
	}

	// 更新收藏的回合列表项的坐标
	private void UpdateColectRoundItemPosition() {
		float posY = 0;
		for(int i = 0, max = collectRoundContainerGo.transform.childCount; i < max; i++) {
			Vector3 itemPos = new Vector3(0, posY, 0);
			Transform item = collectRoundContainerGo.transform.GetChild(i);
			item.localPosition            = itemPos;
			posY -= collectOneRoundItemHeight + itemSpan;
		}
	}

	/// <summary>
	/// 更新回合界面的那个对象的信息
	/// </summary>
	private void UpdateAllCollectRoundRect() {
		// The height covers n items and n-1 gaps, scaled by the container's Y scale. For example,
		// 3 items at scale 1 give 3*90 + 2*10 = 290.
		int itemCount = collectRoundContainerGo.transform.childCount;

		// With a top pivot, the widget extends downward from its position, as the items do.
		allCollectRoundItemRectWd.pivot = UIWidget.Pivot.Top;
		float scaleY = collectRoundContainerGo.transform.localScale.y;
		// 设置坐标
		allCollectRoundItemRectWd.transform.localPosition = collectRoundContainerGo.transform.localPosition + new Vector3(0, 45 * scaleY, 0);
		allCollectRoundItemRectWd.transform.localScale = Vector3.one;
		// 设置长宽
		allCollectRoundItemRectWd.width  = (int)collectScrollView.panel.width;
		allCollectRoundItemRectWd.height = Mathf.RoundToInt((itemCount * collectOneRoundItemHeight + (itemCount - 1) * itemSpan) * scaleY);
	}

	/// <summary>
	/// Displaies the collect windows container.
	/// </summary>
	/// <param name="visible">Visible.</param>
	public void DisplayCollectTabContent(bool visible) {
		// The shown branch sets curSelectTab and resets the selection through
		// InitCollectTabContentOnShow. The hidden branch leaves the items untouched.
		if(visible) {
			curSelectTab = collectTabSc;
			collectTabSc.SetSelectedState();
			NGUITools.SetActive(collectTabContentGo, true);
			NGUITools.SetActive(collectScrollBar.gameObject, true);

            InitCollectTabContentOnShow();
		} else {
			collectTabSc.SetUnSelectedState();
			NGUITools.SetActive(collectTabContentGo, false);
			NGUITools.SetActive(collectScrollBar.gameObject, false);
		}
	}
    
    void Update()
    {
        // Each frame, toggles the collected items active according to whether they fall inside the
        // scroll panel.
        UpdateCollectRoundItemActive();
    }
    
    /////////////////////////////////////////////////////////////////////////
    // | 
    // | 下面是按钮的响应
    // V 
    /////////////////////////////////////////////////////////////////////////

    // 点击切换两个页签的响应
    private void OnClickTab(GameObject go) {
        Tab clickedTab = go.GetComponent<Tab>();
        // Clicking the tab that is already selected does nothing.
        if(clickedTab == curSelectTab) {
            return;
        }

        curSelectTab.SetUnSelectedState();
        if(curSelectTab == recentTabSc) {
            DisplayRecentTabContent(false);
        } else {
            DisplayCollectTabContent(false);
        }
        // Set before the new content is displayed; Display…(true) also assigns the same tab.
        curSelectTab = clickedTab;
        
        clickedTab.SetSelectedState();
        if(clickedTab == recentTabSc) {
            DisplayRecentTabContent(true);
        } else {
            DisplayCollectTabContent(true);
        }
    }

    // 点击按钮的响应
    private void OnClickBtn(GameObject go) {
        if(go == selectAllBtnGo) { // ---------------------全选按钮
            // Any state other than select_all clears the selection; the disabled state's collider
            // is off, so that click does not arrive here.
            if (selectAllBtnState == select_all) {
                SelectAllFavRoundItem(true);
            } else {
                SelectAllFavRoundItem(false);
            }

            // 变更全选按钮的状态
            UpdateSelectAllBtnState();
            // 更新删除收藏的回合的按钮的状态
            UpdateDeleteSelectenBtnState();
        } else if(go == deleteBtnGo) { // ---------------------------删除选中的按钮
            // 弹出提示界面
            string yesNoWindowTitle   = I18NUtil.GetValue("confirm_window_title_del_replay");
            string yesNoWindowContent = I18NUtil.GetValue("confirm_window_content_del_replay");

            // Deletion runs only on confirmation. The delete button is disabled with no selection,
            // so the list normally has at least one id.
            MainSceneWindowManager.instance.yesNoConfirmWindow.Show(yesNoWindowTitle, yesNoWindowContent, DeleteAllSelectFavRound, NullExpectedRunnable);
        } else if(go == backBtnGo) { // -------------------- 返回按钮
            // A non-null expectedRunnable means a hide is already pending, so repeated back clicks
            // are ignored.
            if (expectedRunnable == null) {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
    }

    // 全选或者反选所有的收藏的回合
    private void SelectAllFavRoundItem(bool value) {
        // Sets the given selection on every collected item; the callers refresh the buttons
        // afterwards.
        int collectedRoundCount = collectRoundContainerGo.transform.childCount;
        for(int i = 0; i < collectedRoundCount; i++) {
            CollectedOneRoundItemSc collectedRoundItemSc = collectRoundContainerGo.transform.GetChild(i).GetComponent<CollectedOneRoundItemSc>();
            collectedRoundItemSc.Select(value);
        }
    }

    // 删除所有选取的收藏的回合
    private void DeleteAllSelectFavRound() {
        // The ids are gathered before UpdateCollectTabContent recycles the items they came from.
        // The server request and the local removal both receive the same list.
        deleteFavCombIdList.Clear();
        int collectedRoundCount = collectRoundContainerGo.transform.childCount;
        for(int i = 0; i < collectedRoundCount; i++) {
            CollectedOneRoundItemSc collectedRoundItemSc = collectRoundContainerGo.transform.GetChild(i).GetComponent<CollectedOneRoundItemSc>();
            if(collectedRoundItemSc.IsSelect()) {
                deleteFavCombIdList.Add(collectedRoundItemSc.GetCombId());
            }
        }
        // 发送删除选取的回合的请求
        NetMgr.Instance().SendMsgHandle.UnFavoriteReplayRequest(deleteFavCombIdList);
        // 删除本地收藏的数据
        GolfReplayInfo.UnFavoriteRound(deleteFavCombIdList);
        // 更新界面
        UpdateCollectTabContent();
    }

    /// <summary>
    /// 点击返回按钮响应.
    /// </summary>
    public override void Back() {
        // Like the back button, but it also requires the window to be touchable.
        if (expectedRunnable == null && IsWindowTouchable()) {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    // 主界面需要主动点击back按钮，添加此方法
    public override void HideWithAction(Action action) {
        // Stores the action even when the hide is refused, then runs the base handler and the
        // animated Hide.
        expectedRunnable = action;
        if (IsHideAble())
        {
            base.HideWithAction(action);
            Hide();
        }
    }

    // 检测收藏回合预置体显示
    public void UpdateCollectRoundItemActive() {
        // Vertical list under the collect panel, with the fixed size passed to the helper.
        ScrollViewUtil.UpdateContainerChildActive(
            UIScrollView.Movement.Vertical,
            collectScrollView.panel,
            collectRoundContainerGo.transform,
            93f
        );
    }
}
