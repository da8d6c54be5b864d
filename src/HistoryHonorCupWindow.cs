/*
 * Shows one honor cup with its past ranking entries in a scrollable list. Show copies the world
 * leaderboard and tournament items out of the history status, sorts each by descending St, and
 * builds rows from whichever list matches the cup's type id. Rows come from a pool, stack
 * downward, and are tracked in two lists. Update uses one list each frame to toggle row visibility
 * inside the scroll panel. The rows go back to the pool on every rebuild and when the hide tween
 * finishes.
 */
using System;
using com.golf.proto;
using DG.Tweening;
using UnityEngine;

public class HistoryHonorCupWindow : BaseWindow
{
	public Transform animNodeTf;

	public UIWidget blackBgWd;

	public GameObject closeBtnGo;

	public GameObject honorCupItemMountPoint;

	public GameObject honorCupPfb;

	private HonorCupSc honorCupSc;

	public UILabel honorNameLabel;

	public UILabel honorDescLabel;

	public UIScrollView scrollView;

	public GameObject historyItemContainer;

	public GameObject historyHonorCupItemPfb;

	public UISprite lineSprite;

	public UILabel noneTipLabel;

	public float itemYSpan;

	public float lineHeightExtra;

	public float historyItemX;

	private CCHistoryRankStatus historyRankStatus;

	private HonorCupCfgData targetHonorCubCfgData;

	private int honorCnt;

	private BetterList<CCWorldLdbdHistoryRankItem> worldHistoryRankItemList = new BetterList<CCWorldLdbdHistoryRankItem>();

	private BetterList<CCTnmtHistoryRankItem> tnmtHistoryRankItemList = new BetterList<CCTnmtHistoryRankItem>();

	private BetterList<HistoryHonorItemSc> historyHonorItemScList = new BetterList<HistoryHonorItemSc>();

	private BetterList<Transform> updateVisibleItemTfList = new BetterList<Transform>();

	protected override void Awake()
	{
		base.Awake();
		// The pool is created once, so each call to UpdateInfo can spawn and recycle rows rather
		// than instantiating them.
		SimpleObjectPool.CreatePool(historyHonorCupItemPfb, 20);
		// One cup display is instantiated here and reused on every Show, with auto scaling and its
		// rank node turned off.
		GameObject honorCupGo = NGUITools.AddChild(honorCupItemMountPoint, honorCupPfb);
		honorCupSc = honorCupGo.GetComponent<HonorCupSc>();
		honorCupSc.SetAutoUpdateScale(false);
		honorCupSc.SetRankNodeVisible(false);
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;
	}

	public override void Start()
	{
		base.Start();
	}

	public void Update()
	{
		// Runs every frame, and with an empty tracked list it has no rows to toggle.
		UpdateItemVisible();
	}

	private void InitWindow(CCHistoryRankStatus historyRankStatus, HonorCupCfgData targetHonorCubCfgData, int honorCnt)
	{
		this.historyRankStatus = historyRankStatus;
		this.targetHonorCubCfgData = targetHonorCubCfgData;
		this.honorCnt = honorCnt;
		worldHistoryRankItemList.Clear();
		for (int i = 0; i < historyRankStatus.WorldLdbdItemsCount; i++)
		{
			worldHistoryRankItemList.Add(historyRankStatus.GetWorldLdbdItems(i));
		}
		// With the comparer below, larger St sorts first; items with St 5, 9 and 7 end up ordered
		// 9, 7, 5.
		worldHistoryRankItemList.Sort(WorldLdbdHistoryRankItemCompare);
		tnmtHistoryRankItemList.Clear();
		for (int j = 0; j < historyRankStatus.TnmtItemsCount; j++)
		{
			tnmtHistoryRankItemList.Add(historyRankStatus.GetTnmtItems(j));
		}
		tnmtHistoryRankItemList.Sort(TnmtHistoryRankItemCompare);
		// UpdateInfo comes last because it reads the freshly sorted lists and the cup config
		// stored above.
		InitBaseWindow();
		InitWindowText();
		UpdateInfo();
	}

	private void UpdateInfo()
	{
		honorCupSc.UpdateInfo(targetHonorCubCfgData, honorCnt);
		honorNameLabel.text = HonorCupInfoUtil.GetHonorCupName(targetHonorCubCfgData);
		honorDescLabel.text = HonorCupInfoUtil.GetHonorCupDesc(targetHonorCubCfgData);
		// Clearing the previous rows first keeps a second Show from stacking new rows on top of
		// old ones.
		RecycleAllHistoryItems();
		// Only type_world reads the world list; any other type id falls through to the tournament
		// list.
		if (targetHonorCubCfgData.m_TypeId == HonorCupCfgData.type_world)
		{
			if (worldHistoryRankItemList.size > 0)
			{
				NGUITools.SetActive(historyItemContainer, true);
				float itemY = 0f;
				for (int i = 0; i < worldHistoryRankItemList.size; i++)
				{
					CCWorldLdbdHistoryRankItem item = worldHistoryRankItemList[i];
					// The position is taken before itemY is lowered, so with itemYSpan 100 the
					// rows land at y 0, -100, -200.
					Vector3 localPosition = new Vector3(historyItemX, itemY, 0f);
					itemY -= itemYSpan;
					GameObject itemGo = SimpleObjectPool.Spawn(historyHonorCupItemPfb, historyItemContainer.transform, localPosition);
					HistoryHonorItemSc component = itemGo.GetComponent<HistoryHonorItemSc>();
					component.UpdateInfo(item, targetHonorCubCfgData.m_Id);
					historyHonorItemScList.Add(component);
					updateVisibleItemTfList.Add(itemGo.transform);
				}
				// The item count sizes the vertical line so it spans all the rows just placed.
				SetLineHeight(worldHistoryRankItemList.size);
				NGUITools.SetActive(noneTipLabel.gameObject, false);
			}
			else
			{
				NGUITools.SetActive(historyItemContainer, false);
				noneTipLabel.text = I18NUtil.GetValue("world_history_honor_tip");
				NGUITools.SetActive(noneTipLabel.gameObject, true);
			}
		}
		else if (tnmtHistoryRankItemList.size > 0)
		{
			// This branch is reached for any non-world cup that has at least one tournament item.
			NGUITools.SetActive(historyItemContainer, true);
			float itemY = 0f;
			for (int j = 0; j < tnmtHistoryRankItemList.size; j++)
			{
				CCTnmtHistoryRankItem item = tnmtHistoryRankItemList[j];
				Vector3 localPosition = new Vector3(historyItemX, itemY, 0f);
				itemY -= itemYSpan;
				GameObject itemGo = SimpleObjectPool.Spawn(historyHonorCupItemPfb, historyItemContainer.transform, localPosition);
				HistoryHonorItemSc component = itemGo.GetComponent<HistoryHonorItemSc>();
				component.UpdateInfo(item, targetHonorCubCfgData.m_Id);
				historyHonorItemScList.Add(component);
				updateVisibleItemTfList.Add(itemGo.transform);
			}
			SetLineHeight(tnmtHistoryRankItemList.size);
			NGUITools.SetActive(noneTipLabel.gameObject, false);
		}
		else
		{
			NGUITools.SetActive(historyItemContainer, false);
			noneTipLabel.text = I18NUtil.GetValue("tnmt_history_honor_tip");
			NGUITools.SetActive(noneTipLabel.gameObject, true);
		}
		// Scrolls back to the start after rows are rebuilt or hidden.
		scrollView.ResetPosition();
	}

	private void SetLineHeight(float itemCnt)
	{
		// With itemYSpan 100 and lineHeightExtra 50, three items give 2*100+50 = 250, which is
		// raised to 450; six items give 550.
		int lineHeight = Mathf.RoundToInt((itemCnt - 1f) * itemYSpan + lineHeightExtra);
		if (lineHeight <= 450)
		{
			lineHeight = 450;
		}
		lineSprite.height = lineHeight;
		// The line is moved up by half of the extra height.
		VectorUtil.ChangeLocalPosY(lineSprite.transform, lineHeightExtra / 2f);
	}

	private void RecycleAllHistoryItems()
	{
		for (int i = 0; i < historyHonorItemScList.size; i++)
		{
			historyHonorItemScList[i].Recycle();
		}
		historyHonorItemScList.Clear();
		// The transform list is cleared as well, so UpdateItemVisible stops touching rows that
		// were recycled.
		updateVisibleItemTfList.Clear();
	}

	private void InitWindowText()
	{
	}

	public void Show(CCHistoryRankStatus historyRankStatus, HonorCupCfgData targetHonorCubCfgData, int honorCnt)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitWindow(historyRankStatus, targetHonorCubCfgData, honorCnt);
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

	public override void HideWithAction(Action action)
	{
		// A pending action is kept; a new action passed while one is pending is dropped, but the
		// window still hides.
		if (expectedRunnable == null)
		{
			expectedRunnable = action;
		}
		Hide();
	}

	private void PlayWindowShowAnim()
	{
		// UpdateScrollViewPanel is handed to the tween helper so the scroll panel is marked dirty
		// as the frame animates.
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, UpdateScrollViewPanel, false);
		DoTweenUtil.BlackBgShowTween(blackBgWd, false);
	}

	private void OnFinishWindowShowAnim()
	{
		OnFinishAppearing();
	}

	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, UpdateScrollViewPanel);
		DoTweenUtil.BlackBgHideTween(blackBgWd);
	}

	private void OnFinishWindowHideAnim()
	{
		// Rows are returned only after the hide tween, so they stay visible while the window
		// animates out.
		RecycleAllHistoryItems();
		OnFinishDisappearing();
	}

	private void UpdateScrollViewPanel()
	{
		scrollView.panel.SetDirty();
	}

	public void OnClickBtnGo(GameObject go)
	{
		if (go == closeBtnGo)
		{
			// Any pending action is replaced with NullExpectedRunnable before hiding.
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}

	public override void Back()
	{
		// Once a hide starts, expectedRunnable is non-null, so further Back presses are ignored
		// until it is reset.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}

	public int WorldLdbdHistoryRankItemCompare(CCWorldLdbdHistoryRankItem left, CCWorldLdbdHistoryRankItem right)
	{
		// Comparison is reversed so that larger St comes first; equal St returns 0.
		if (left.St < right.St)
		{
			return 1;
		}
		if (left.St > right.St)
		{
			return -1;
		}
		return 0;
	}

	public int TnmtHistoryRankItemCompare(CCTnmtHistoryRankItem left, CCTnmtHistoryRankItem right)
	{
		// Same descending St ordering as the world comparer.
		if (left.St < right.St)
		{
			return 1;
		}
		if (left.St > right.St)
		{
			return -1;
		}
		return 0;
	}

	private void UpdateItemVisible()
	{
		// Only the transforms tracked in updateVisibleItemTfList are passed in, so recycled rows
		// are left alone.
		ScrollViewUtil.UpdateContainerChildActive(UIScrollView.Movement.Vertical, scrollView.panel, historyItemContainer.transform, updateVisibleItemTfList, 100f);
	}
}
