/*
 * Steps the player through the result, rank and progress panels of a finished tournament round,
 * then requests the reward. Show records the result as shown, resets the step state and plays the
 * result panel; each panel reports the end of its show or hide animation to OnFinishPanelAnim.
 * OnClickNext hides the current panel, each finished hide moves panelIndex on and shows the next,
 * and on the last panel it sends the reward request once. Either reward response hides the window
 * straight to the main window.
 */
using System.Collections.Generic;
using UnityEngine;
using com.golf.proto;

/// <summary>
/// The result of the player's last finished round: the result, rank and progress panels in turn,
/// then the reward is claimed. Each result shows once.
/// </summary>
public class TournamentResultWindow : BaseWindow
{
	public GameObject nextBtnGo;
	public TnmtResultWindowResultPanelSc resultPanelSc;
	public TnmtResultWindowRankPanelSc rankPanelSc;
	public TnmtResultWindowProgressPanelSc progressPanelSc;

	private int panelIndex;
	private bool isPanelShown;
	private bool hasSendRewardReq;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(nextBtnGo).onClick = OnClickNext;
		resultPanelSc.SetFinishPanelAnimAction(OnFinishPanelAnim);
		rankPanelSc.SetFinishRankPanelAnimAction(OnFinishPanelAnim);
		progressPanelSc.SetFinishPanelAnimAction(OnFinishPanelAnim);
	}

	public void Show()
	{
		if (IsShowAble() && TournamentInfo.IsTnmtResultReady())
		{
			BaseShow();
			InitBaseWindow();
			CCTournamentStatus status = TournamentInfo.GetTournamentStatus();
			CCTournamentState state = TournamentInfo.CheckPlayerTnmtRoundResultState();
			// Stores period, grade, stage type and nth as the last shown result.
			TournamentInfo.lastTnmtResultShownSpecLocal.Set(status.PeriodId, status.Grade, state.Type, state.Nth);
			resultPanelSc.InitDefaultTexts();
			rankPanelSc.InitDefaultTexts();
			progressPanelSc.InitDefaultTexts();
			resultPanelSc.SetTournamentStatusAndState(status, state);
			rankPanelSc.SetTournamentStatusAndState(status, state);
			NGUITools.SetActive(rankPanelSc.gameObject, false);
			NGUITools.SetActive(progressPanelSc.gameObject, false);
			panelIndex = 0;
			isPanelShown = false;
			hasSendRewardReq = false;
			resultPanelSc.Show();
			// No frame tween is played, so appearing finishes at once.
			OnFinishAppearing();
		}
	}

	void OnClickNext(GameObject go)
	{
		// Clicks during a panel animation are ignored.
		if (!isPanelShown)
		{
			return;
		}
		if (panelIndex == 0)
		{
			isPanelShown = false;
			resultPanelSc.Hide();
		}
		else if (panelIndex == 1)
		{
			isPanelShown = false;
			rankPanelSc.Hide();
		}
		else if (!hasSendRewardReq)
		{
			hasSendRewardReq = true;
			TournamentInfo.SendGetTnmtRewardReq();
			MainSceneWindowManager.instance.waitingServerRespWindow.Show(WindowID_Sysdefine.WindowID_TnmtResultRewardWindow);
		}
	}

	// A hidden panel hands on to the next one.
	void OnFinishPanelAnim(bool isShow)
	{
		if (isShow)
		{
			isPanelShown = true;
			return;
		}
		// Hiding panel 0 makes the index 1 and shows the rank panel; hiding panel 1 makes it 2 and
		// shows progress.
		panelIndex++;
		if (panelIndex == 1)
		{
			rankPanelSc.Show();
		}
		else
		{
			progressPanelSc.Show();
		}
	}

	public void OnReceiveRewardOK(IList<CCRewardItem> rewardItems)
	{
		HideToGameMainWindow();
		MainSceneWindowManager.instance.rewardWindow.Show(rewardItems);
	}

	public void OnReceiveRewardNotOK()
	{
		HideToGameMainWindow();
	}

	void HideToGameMainWindow()
	{
		if (IsHideAble())
		{
			expectedRunnable = MainSceneWindowManager.instance.ToGameMainWindow;
			BaseHide();
			OnFinishDisappearing();
		}
	}
}
