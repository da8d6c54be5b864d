/*
 * Shows a scrolling set of individual match-mode cards and leads either to matchmaking or back to
 * the main window. Show reuses the card objects made on earlier shows and creates only the missing
 * ones. It then refreshes each card from VsModeInfo and asks the server for the room status.
 * Leaving stores the next step in expectedRunnable before the hide tween starts.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The carousel of match-mode cards, one per individual mode; an unlocked card whose scenes are
/// local leads to matchmaking in its mode.
/// </summary>
public class IndividualMatchChooseWindow : BaseWindow
{
	public GameObject infoFrameGo;
	public GameObject backBtnGo;
	public UIScrollView scrollView;
	public GameObject itemContainerGo;
	public GameObject itemPrefab;

	private List<IndividualMatchChooseWindowItem> itemList = new List<IndividualMatchChooseWindowItem>();
	private VsModeCfgData chosenVsModeCfgData;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(backBtnGo).onClick = OnClickBack;
	}

	// Needs the match-mode status; the room status is asked for again on each show.
	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			for (int i = 0; i < VsModeCfgData.idvd_ids.Length; i++)
			{
				// Example: with three mode ids and two cards already made, only the third card is
				// created.
				if (itemList.Count <= i)
				{
					IndividualMatchChooseWindowItem item = NGUITools.AddChild(itemContainerGo, itemPrefab).GetComponent<IndividualMatchChooseWindowItem>();
					item.scrollView = scrollView;
					itemList.Add(item);
				}
				itemList[i].UpdateInfo(VsModeInfo.GetVsModeState(VsModeCfgData.idvd_ids[i]));
			}
			NetMgr.Instance().SendMsgHandle.GetVsModeRoomStatusRequest();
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

	public void OnClickValidIdvdMatchItem(VsModeCfgData vsModeCfgData)
	{
		// A non-null expectedRunnable means a leave is already underway, so a second click is
		// ignored.
		if (expectedRunnable == null && IsWindowTouchable())
		{
			chosenVsModeCfgData = vsModeCfgData;
			HideToMatchingWindow();
		}
	}

	public void AddForce(Vector2 delta)
	{
		// Only the horizontal part of the drag moves the scroll view.
		scrollView.MoveRelative(new Vector3(delta.x, 0, 0));
	}

	public void HideToMatchingWindow()
	{
		expectedRunnable = ToMatchingWindow;
		Hide();
	}

	void ToMatchingWindow()
	{
		// chosenVsModeCfgData was set in OnClickValidIdvdMatchItem before the hide.
		MainSceneWindowManager.instance.matchingWindow.Show(chosenVsModeCfgData.m_Id);
	}

	void OnClickBack(GameObject go)
	{
		Back();
	}

	public override void Back()
	{
		if (expectedRunnable == null && IsWindowTouchable())
		{
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			Hide();
		}
	}
}
