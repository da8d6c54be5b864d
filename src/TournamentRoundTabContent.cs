/*
 * Shows the rounds tab with all three round blocks in detail. Show turns on their detail parts,
 * fills them and resets the scroll; Update refreshes them about once a second while the tab is
 * active.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// The rounds tab: the qualifying, knockout and final blocks in detail, refreshed once a second
/// while shown.
/// </summary>
public class TournamentRoundTabContent : MonoBehaviour {

	public UIScrollView scrollView;
	public TnmtQualifyRoundSc qualifyRoundSc;
	public TnmtKnockoutRoundSc knockoutRoundSc;
	public TnmtFinalRoundSc finalRoundSc;

	private float timeAccu = 0;

	public void InitDefaultTexts() {
		qualifyRoundSc.InitTexts();
		knockoutRoundSc.InitTexts();
		finalRoundSc.InitTexts();
	}

	public void Show() {
		NGUITools.SetActive(gameObject, true);
		qualifyRoundSc.SetDetailContent();
		knockoutRoundSc.SetDetailContent();
		finalRoundSc.SetDetailContent();
		UpdateData();
		scrollView.ResetPosition();
	}

	public void Hide() {
		NGUITools.SetActive(gameObject, false);
	}

	public void RebuildScrollView() {
		scrollView.GetComponent<UIPanel>().SetDirty();
	}

	private void UpdateData() {
		// One server time and state feed all three blocks so their countdowns agree.
		long serverTime = NetData.GetEstimateServerTime();
		CCTournamentState state = TournamentInfo.GetCurrentTournamentState();
		qualifyRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
		knockoutRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
		finalRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
	}

	void Update() {
		timeAccu += Time.deltaTime;
		if (timeAccu >= 1) {
			// Subtracting keeps the leftover: at 1.02 s, 0.02 carries into the next second.
			timeAccu -= 1;
			UpdateData();
		}
	}
}
