/*
 * Stacks the qualify, knockout and final round views in a scroll view, switches each to detail
 * mode on Awake, and shows or hides itself with frame tweens. While shown, Update refreshes all
 * three from the estimated server time once per second; the callback from SetFinishPanelAnimAction
 * gets true when the show tween ends and false after the hide tween ends.
 */
using UnityEngine;
using com.golf.proto;
using DG.Tweening;

public class TnmtResultWindowProgressPanelSc : MonoBehaviour {

    /// <summary>
    /// Must be set before a show or hide tween completes, since both completion handlers invoke it
    /// directly.
    /// </summary>
    System.Action<bool> finishPanelAnimAction;

    public UIScrollView uiScrollView;

    public TnmtQualifyRoundSc qualifyRoundSc;
    public TnmtKnockoutRoundSc knockoutRoundSc;
    public TnmtFinalRoundSc finalRoundSc;

    bool isVisible = false;

    private float timeAccu = 0;
    
    // Use this for initialization
    void Awake() {
        qualifyRoundSc.SetDetailContent();
        knockoutRoundSc.SetDetailContent();
        finalRoundSc.SetDetailContent();
    }
    
    // Use this for initialization
    void Start () {
	}

    // ****************************************************************

    public void InitDefaultTexts() {
        qualifyRoundSc.InitTexts();
        knockoutRoundSc.InitTexts();
        finalRoundSc.InitTexts();
    }

    // ****************************************************************
    public void SetFinishPanelAnimAction(System.Action<bool> action) {
        finishPanelAnimAction = action;
    }

    public void Show() {
        isVisible = true;

        NGUITools.SetActive(gameObject, true);
        DoTweenUtil.FrameShowTween(this.transform,
                        OnFinishRoundProgressPanelShowAnim, RebuildScrollView, false);

        UpdateData();

        uiScrollView.ResetPosition();
    }

    public void Hide() {
        // Cleared at once so Update stops refreshing while the hide tween plays; the object is
        // deactivated only when the tween completes.
        isVisible = false;

        DoTweenUtil.FrameHideTween(this.transform, OnFinishRoundProgressPanelHideAnim,
                                   RebuildScrollView);
    }

    // ****************************************************************

    public void RebuildScrollView() {
        uiScrollView.GetComponent<UIPanel>().SetDirty();
    }

    public void UpdateData() {
        long serverTime = NetData.GetEstimateServerTime();
        CCTournamentState state = TournamentInfo.GetCurrentTournamentState();

        // All three views get the same serverTime and state, so their countdowns agree.
        qualifyRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
        knockoutRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
        finalRoundSc.UpdateDetailContentByTnmtState(serverTime, state);
    }

    // Update is called once per frame
    void Update () {
        if (!isVisible)
            return;

        // only Show (is visible)
        if (IsUpdateByTime()) {
            UpdateData();
        }
    }

    bool IsUpdateByTime() {
        timeAccu += Time.deltaTime;
        if (timeAccu >= 1) {
            // over 1 second 
            timeAccu -= 1;

            return true;
        }

        return false;
    }


    void OnFinishRoundProgressPanelShowAnim() {
        finishPanelAnimAction(true);
    }

    void OnFinishRoundProgressPanelHideAnim() {
        NGUITools.SetActive(gameObject, false);
        finishPanelAnimAction(false);
    }
}
