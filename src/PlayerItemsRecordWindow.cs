/*
 * Lists the player's item change records in a vertical scroll view that only creates objects for
 * visible entries. Showing the window displays a loading placeholder and sends a request for the
 * records. OnReceiveContentOK then lays out up to 200 records into three parallel lists (record,
 * centre, height) and sizes a generated widget to the full content so the scroll view knows its
 * bounds. Every frame, Update spawns pooled item objects for entries inside the panel and recycles
 * those outside it, tracking them in bindItemDict. After the hide animation all items are
 * recycled, and both the back button and Back lead to the settings window.
 */
using System;
using System.Collections.Generic;
using com.golf.proto;
using UnityEngine;
using DG.Tweening;

public class PlayerItemsRecordWindow : BaseWindow
{
	public Transform animNodeTf;

	public UILabel windowTitleLabel;

	public GameObject backBtnGo;
	
	public UIScrollView scrollView;
	public GameObject itemContainer;
	public GameObject windowItemPfb;
	
	public GameObject refreshContentGo;
	
	public UIAtlas mainSceneAtlas;
	
	/// <summary>
	/// Created in Awake as a sibling of itemContainer with a top pivot. Its height is set to the
	/// total content height.
	/// </summary>
	private UIWidget allItemRectWd;
	
	/// <summary>
	/// These three lists are filled together in UpdateInfo and always read by the same index.
	/// </summary>
	private IList<CCItemDetail> displayCCItemDetailList = new List<CCItemDetail>();
	private IList<Vector3> displayCenterPosList = new List<Vector3>();
	private IList<float> displayHeightList = new List<float>();
	
	/// <summary>
	/// Maps a record to its spawned object; a missing key means the entry is not currently on
	/// screen.
	/// </summary>
	private Dictionary<CCItemDetail, GameObject> bindItemDict = new Dictionary<CCItemDetail, GameObject>();
	
	/// <summary>
	/// These values feed the layout computed in GetItemTotalHeight and UpdateInfo.
	/// </summary>
	public float itemSpan = 0;
	
	public int windowItemTitleHeight = 0;
	public int windowItemLineHeight = 0;
	public int itemNameAndNumHeight = 0;
	public int topAndBottomSpan = 0;
	
	public int itemNameAndNumX = 0;

	protected override void Awake()
	{
		base.Awake();
		
		if(allItemRectWd == null)
		{
			GameObject tempGo = new GameObject("AllItemRect");
			allItemRectWd = tempGo.AddComponent<UIWidget>();
			allItemRectWd.pivot = UIWidget.Pivot.Top;
			tempGo.transform.parent = itemContainer.transform.parent;
			tempGo.layer = itemContainer.layer;
			tempGo.transform.localPosition = Vector3.zero;
			tempGo.transform.localScale = Vector3.one;
			tempGo.transform.localRotation = Quaternion.identity;
		}
		
		SimpleObjectPool.CreatePool(windowItemPfb, 8);
		
		UIEventListener.Get(backBtnGo).onClick = OnClickBtn;
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	
	private void InitWindow()
	{
		InitBaseWindow();
		InitWindowText();
		SetWaitingConetntRefresh();
	}
	
	private void InitWindowText()
	{
		windowTitleLabel.text = I18NUtil.GetValue("player_item_record_window_title");
	}
	
	private void SetWaitingConetntRefresh()
	{
		NGUITools.SetActive(refreshContentGo, true);
		NGUITools.SetActive(itemContainer, false);
		// The content only appears once OnReceiveContentOK is called after this request.
		NetMgr.Instance().SendMsgHandle.GetItemChangeDetailRequest();
	}
	
	public void OnReceiveContentOK()
	{
		UpdateInfo();
	}
	
	private void UpdateInfo()
	{
		NGUITools.SetActive(refreshContentGo, false);
		NGUITools.SetActive(itemContainer, true, false);
		
		// Clears the previous layout first; without this the lists would keep appending on every
		// refresh.
		RecycleAllWindowItem();
		
		float displayPosY = 0;
		
		IList<CCItemDetail> ccItemDetailList = ItemsRecordInfo.GetItemDetailList();
		int showItemNum = Mathf.Min(ccItemDetailList.Count, 200);
		for(int i=0;i<showItemNum;++i)
		{
			CCItemDetail ccItemDetail = ccItemDetailList[i];
			displayCCItemDetailList.Add(ccItemDetail);
			
			float height = GetItemTotalHeight(ccItemDetail.CostItemsCount, ccItemDetail.GetItemsCount);
			displayHeightList.Add(height);
			
			// Example with itemSpan 10 and heights 100 and 60: the first centre is at -50 and
			// displayPosY becomes -110. The second centre is at -140 and displayPosY ends at -180.
			float pieceCenterY = displayPosY - height / 2;
			displayCenterPosList.Add(new Vector3(0, pieceCenterY, 0));
			displayPosY -= (height + itemSpan);
		}
		
		if(showItemNum > 0)
		{
			VectorUtil.ChangeLocalPosY(allItemRectWd.transform, 5);
			// Continuing the example: 180 - 10 removes the trailing span, and +10 adds padding,
			// giving a height of 180.
			allItemRectWd.height = (int)(-displayPosY - itemSpan) + 10;
		}
		else
		{
			allItemRectWd.transform.localPosition = Vector3.zero;
			// With no records, a 2-pixel rect at the origin still gives the scroll view bounds.
			allItemRectWd.height = 2;
		}
		
		UpdateItemVisible();
		scrollView.ResetPosition();
	}
	
	/// <summary>
	/// Writes one record's behavior and its cost and gained items to the error log.
	/// </summary>
	private void PrintCCItemDetail(int index, CCItemDetail ccItemDetail)
	{
		Debug.LogError("===== " + index + "=====");
		
		Debug.LogError(ccItemDetail.Behavior + " = " + ItemsRecordInfoUtil.GetBehaviorName(ItemsDetailCfgData.GetDataByBehavior(ccItemDetail.Behavior).m_DesId));
		
		Debug.LogError("Cost Num = " + ccItemDetail.CostItemsCount);
		for (int i = 0; i < ccItemDetail.CostItemsCount; i++) {
			CCItem ccItem = ccItemDetail.GetCostItems(i);
			Debug.LogError("Cost " + i + " = " + ccItem.Type + "," + ccItem.Id + "," + ccItem.Num);
		}

		Debug.LogError("Get Num = " + ccItemDetail.GetItemsCount);
		for (int i = 0; i < ccItemDetail.GetItemsCount; i++) {
			CCItem ccItem = ccItemDetail.GetGetItems(i);
			Debug.LogError("Get " + i + " = " + ccItem.Type + "," + ccItem.Id + "," + ccItem.Num);
		}
	}
	
	private void UpdateItemVisible()
	{
		Vector3[] cornerWorldPosArr = scrollView.panel.worldCorners;
		for(int i=0;i<cornerWorldPosArr.Length;++i)
		{
			Vector3 cornerPosTemp = cornerWorldPosArr[i];
			// The panel corners are converted into itemContainer space so they can be compared
			// with the stored local centres.
			cornerPosTemp = itemContainer.transform.InverseTransformPoint(cornerPosTemp);
			cornerWorldPosArr[i] = cornerPosTemp;
		}
		
		for (int i = 0; i < displayCCItemDetailList.Count; i++) {
			CCItemDetail ccItemDetail = displayCCItemDetailList[i];
			Vector3 centerPos = displayCenterPosList[i];
			float height = displayHeightList[i];
			
			GameObject itemGo = null;
			bindItemDict.TryGetValue(ccItemDetail, out itemGo);
			
			bool isCull = ScrollViewUtil.IsCullItem(UIScrollView.Movement.Vertical, cornerWorldPosArr, itemContainer.transform, centerPos, Vector3.one, height);
			
			if(isCull == false)
			{
				if(itemGo == null)
				{
					GameObject itemGoTemp = SimpleObjectPool.Spawn(windowItemPfb, itemContainer.transform);
					itemGoTemp.GetComponent<UIDragScrollView>().scrollView = scrollView;
					
					PlayerItemRecordWindowItemSc itemSc = itemGoTemp.GetComponent<PlayerItemRecordWindowItemSc>();
					itemSc.UpdateInfo(ccItemDetail);
					
					itemSc.SetDebugHeight(height);
					
					NGUIUtil.NotifyParentHasChanged(itemGoTemp.transform);
					// Placed at the entry's top edge (centre plus half the height); for example,
					// centre -140 and height 60 gives -110.
					itemGoTemp.transform.localPosition = centerPos + new Vector3(0, height / 2, 0);
					
					bindItemDict.Add(ccItemDetail, itemGoTemp);
				}
			}
			else
			{
				// An off-screen item that is still pressed stays bound and is recycled on a later
				// frame once it is released.
				if(itemGo != null && UICamera.IsPressed(itemGo) == false)
				{
					itemGo.GetComponent<PlayerItemRecordWindowItemSc>().Recycle();
					bindItemDict.Remove(ccItemDetail);
				}
			}
		}
	}
	
	private void RecycleAllWindowItem()
	{
		displayCCItemDetailList.Clear();
		displayCenterPosList.Clear();
		displayHeightList.Clear();
		
		bindItemDict.Clear();
		// This loop ends only if Recycle detaches the child from itemContainer.
		while(itemContainer.transform.childCount > 0)
		{
			Transform childTf = itemContainer.transform.GetChild(0);
			var itemSc = childTf.GetComponent<PlayerItemRecordWindowItemSc>();
			itemSc.Recycle();
		}
	}
	
	public void Show()
	{
		if(IsShowAble())
		{
			BaseShow();
			InitWindow();
			PlayWindowShowAnim();
		}
	}
	
	private void Hide()
	{
		if(IsHideAble())
		{
			BaseHide();
			PlayWindowHideAnim();
		}
	}

	public override void HideWithAction(Action action)
	{
		// An action that is already pending is kept, but Hide is still called.
		if (expectedRunnable == null) {
			expectedRunnable = action;
		}
		Hide();
	}

	
	private void PlayWindowShowAnim()
	{
		// UpdateScrollViewPanelDirty is given to the tween helper as an extra callback and marks
		// the scroll panel dirty.
		DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, UpdateScrollViewPanelDirty);
	}
	
	private void OnFinishWindowShowAnim()
	{
		OnFinishAppearing();
	}
	
	private void PlayWindowHideAnim()
	{
		DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, UpdateScrollViewPanelDirty);
	}
	
	private void OnFinishWindowHideAnim()
	{
		// Items are recycled before OnFinishDisappearing, so no pooled objects stay under the
		// hidden window.
		RecycleAllWindowItem();
		OnFinishDisappearing();
	}
	
	private void UpdateScrollViewPanelDirty()
	{
		scrollView.panel.SetDirty();
	}
	
	public void OnClickBtn(GameObject go)
	{
		if(go == backBtnGo)
		{
			// Unlike Back, this handler overwrites any pending follow-up.
			expectedRunnable = ToSettingWindowRunnable;
			Hide();
		}
	}
	
	private void ToSettingWindowRunnable()
	{
		MainSceneWindowManager.instance.settingWindow.Show();
	}
	
	public void Update()
	{
		// This runs every frame; until content arrives the lists are empty and nothing is spawned.
		UpdateItemVisible();
	}
	
	private int GetItemTotalHeight(int costItemNum, int getItemNum)
	{
		int totalHeight = windowItemTitleHeight;
		
		if(costItemNum > 0)
		{
			totalHeight += topAndBottomSpan;
			totalHeight += costItemNum * itemNameAndNumHeight;
		}
		
		if(costItemNum > 0 && getItemNum > 0)
		{
			totalHeight += topAndBottomSpan;
			totalHeight += windowItemLineHeight;
		}
		
		if(getItemNum > 0)
		{
			totalHeight += topAndBottomSpan;
			totalHeight += getItemNum * itemNameAndNumHeight;
		}
		
		if(costItemNum > 0 || getItemNum > 0)
		{
			totalHeight += topAndBottomSpan;
		}
		
		return totalHeight;
	}
	
	public override void Back()
	{
		if(expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = ToSettingWindowRunnable;
			Hide();
		}
	}

}
