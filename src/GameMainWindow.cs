using System.Collections.Generic;
using com.golf.proto;
using UnityEngine;

/// <summary>
/// The main screen. When shown it asks for the match-mode, tournament and seven-hole status, and
/// shows the match modes and the tournament entry once their status has come. It holds the
/// activity tip and one timed box slot per time box, and goes on to the tournament preview, the
/// shop or the activities by hiding first; its profile entry asks for the trophies.
/// </summary>
public class GameMainWindow : BaseWindow
{
	public Transform animNodeTf;
	public GameObject waitingVsModeStatusGo;
	public GameObject tnmtEntryGo;
	public GameObject userInfoBtnGo;
	public MoreActivityQuickEntrance moreActivityQuickEntrance;
	public GameObject timeBoxContainerGo;
	public GameObject timeBoxItemPfb;

	private BetterList<MainWindowTimeBoxItemSc> timeBoxItemScList = new BetterList<MainWindowTimeBoxItemSc>();

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(tnmtEntryGo).onClick = OnClickBtn;
		UIEventListener.Get(userInfoBtnGo).onClick = OnClickBtn;
	}

	public void Show()
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			NGUITools.SetActive(waitingVsModeStatusGo, !VsModeInfo.HasReceiveVsModeStatus());
			NGUITools.SetActive(tnmtEntryGo, TournamentInfo.GetTournamentStatus() != null);
			UpdateTimeBoxes();
			NetMgr.Instance().SendMsgHandle.GetVsModeStatusRequest();
			MainSceneWindowManager.instance.waitingServerRespWindow.Show(WindowID_Sysdefine.WindowID_GameMainWindow);
			NetMgr.Instance().SendMsgHandle.GetTournamentStatusRequest();
			NetMgr.Instance().SendMsgHandle.GetSevenHoleRewardStatusRequest();
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
		}
	}

	// One slot per time box in the user data.
	private void UpdateTimeBoxes()
	{
		IList<CCTimeBoxItem> timeBoxes = UserInfo.assetData.TimeBoxesList;
		for (int i = 0; i < timeBoxes.Count; i++)
		{
			if (i == timeBoxItemScList.size)
			{
				timeBoxItemScList.Add(NGUITools.AddChild(timeBoxContainerGo, timeBoxItemPfb).GetComponent<MainWindowTimeBoxItemSc>());
			}
			timeBoxItemScList[i].UpdateInfo(timeBoxes[i]);
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
		}
	}

	private void Update()
	{
		TournamentInfo.CheckToUpdate();
	}

	private void OnClickBtn(GameObject go)
	{
		if (expectedRunnable != null || !IsWindowTouchable())
		{
			return;
		}
		if (go == tnmtEntryGo)
		{
			HideToAction(MainSceneWindowManager.instance.tnmtPreviewWindow.Show);
		}
		else if (go == userInfoBtnGo)
		{
			// The answer opens the profile over the main screen.
			NetMgr.Instance().SendMsgHandle.GetHistoryRankStatusRequest();
		}
	}

	// The free-reward window asks this after it closes; nothing on the main window shows whether a
	// reward video is ready.
	public void SetNeedReCheckAdsReady()
	{
	}

	public void OnReceiveVsModeStatusResp()
	{
		ClearWaitingVsModeStatusState();
	}

	public void ClearWaitingVsModeStatusState()
	{
		NGUITools.SetActive(waitingVsModeStatusGo, false);
	}

	public void OnReceiveTnmtStatusResp()
	{
		NGUITools.SetActive(tnmtEntryGo, true);
	}

	public void HideToShopWindowDiamond()
	{
		HideToAction(MainSceneWindowManager.instance.shopWindow.ShowToDiamond);
	}

	public void HideToMoreActivityWindow()
	{
		HideToAction(MainSceneWindowManager.instance.moreActivityWindow.Show);
	}

	/// <summary>
	/// When the main screen is not showing, the next screen opens at once.
	/// </summary>
	private void HideToAction(System.Action action)
	{
		if (!IsHideAble())
		{
			action();
		}
		else if (expectedRunnable == null)
		{
			expectedRunnable = action;
			Hide();
		}
	}

	public override void Back()
	{
	}
}
