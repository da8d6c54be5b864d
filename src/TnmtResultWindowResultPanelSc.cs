/*
 * Shows the local player's result for the finished tournament round: their rank out of the room's
 * players, a success or failure banner, and a tip line. Show activates the panel, starts the frame
 * tween, switches on the graphic for the current round type and fills the labels from
 * TournamentInfo and tnmtState. The tween callbacks report true when shown and false after the
 * panel is deactivated on hide. SetTournamentStatusAndState must run before Show, since
 * tnmtState.Type is read there.
 */
using System;
using DG.Tweening;
using UnityEngine;
using com.golf.proto;

public class TnmtResultWindowResultPanelSc : MonoBehaviour
{
    /// <summary>
    /// Invoked without a null check at the end of each tween, so it must be set before Show or
    /// Hide.
    /// </summary>
    private Action<bool> finishResultPanelAnimAction;

    public GameObject qualifyRoundGo;
    private TnmtQualifyRoundSc qualifyRoundSc;
    public GameObject knockoutRoundGo;
    private TnmtKnockoutRoundSc knockoutRoundSc;
    public GameObject finalRoundGo;
    private TnmtFinalRoundSc finalRoundSc;

    public UILabel rankLabel;
    public UILabel sucLabel;
    public UISprite sucSprite;
    public UILabel failedLabel;
    public UISprite failedSprite;
    public UILabel tipLabel;

    private CCTournamentStatus tnmtStatus;
    private CCTournamentState tnmtState;

    private void Awake()
    {
        this.qualifyRoundSc = qualifyRoundGo.GetComponent<TnmtQualifyRoundSc>();
        this.knockoutRoundSc = knockoutRoundGo.GetComponent<TnmtKnockoutRoundSc>();
        this.finalRoundSc = finalRoundGo.GetComponent<TnmtFinalRoundSc>();

        qualifyRoundSc.SetSimpleContent();
        knockoutRoundSc.SetSimpleContent();
        finalRoundSc.SetSimpleContent();
    }

    private void Start()
    {

    }

    public void InitDefaultTexts()
    {
        qualifyRoundSc.InitTexts();
        knockoutRoundSc.InitTexts();
        finalRoundSc.InitTexts();

        failedLabel.text = I18NUtil.GetValue("tnmt_result_failed");
    }

    public void SetFinishPanelAnimAction(Action<bool> action)
    {
        finishResultPanelAnimAction = action;
    }

    public void SetTournamentStatusAndState(CCTournamentStatus status, CCTournamentState state)
    {
        tnmtStatus = status;
        tnmtState = state;
    }

    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);

        // Unlike the rank panel, no rebuild callback is passed, since this panel has no scroll
        // view.
        DoTweenUtil.FrameShowTween(transform, OnFinishPanelShowAnim, false);

        SetWhichRoundActive(tnmtState.Type);
        SetRoundComplete();
        UpdateResultData();
    }

    public void Hide()
    {
        DoTweenUtil.FrameHideTween(transform, OnFinishPanelHideAnim);
    }

    private void UpdateResultData()
    {
        // A rank of zero or less hides the rank label entirely.
        int rank = TournamentInfo.GetPlayerRank(GameData.Instance().playerData.account.id, true);
        if (rank > 0)
        {
            int cnt = TournamentInfo.GetRoomPlayersCount(true);
            NGUITools.SetActive(rankLabel.gameObject, true);
            // The rank is formatted together with the room size into one progress string, e.g.
            // rank 3 of 20 players.
            rankLabel.text = I18NUtil.GetValue("tnmt_result_rank_pNum", 
                StringUtil.GetNumProgress(rank, cnt));
        }
        else
        {
            NGUITools.SetActive(rankLabel.gameObject, false);
        }

        // In finals the success banner is shown with its own text, whatever IsPromoted holds.
        if (tnmtState.Type == TournamentType.TYPE_FINALS)
        {
            //  如果已经是决赛成绩，则忽略是否晋级
            sucLabel.text = I18NUtil.GetValue("tnmt_final_result_suc");
            NGUITools.SetActive(failedLabel.gameObject, false);
            NGUITools.SetActive(sucLabel.gameObject, true);
            NGUITools.SetActive(failedSprite.gameObject, false);
            NGUITools.SetActive(sucSprite.gameObject, true);
        }
        else
        {
            sucLabel.text = I18NUtil.GetValue("tnmt_result_suc");
            // Outside finals, IsPromoted alone picks between the success and failure label and
            // sprite pairs.
            if (tnmtState.IsPromoted)
            {
                NGUITools.SetActive(failedLabel.gameObject, false);
                NGUITools.SetActive(sucLabel.gameObject, true);
                NGUITools.SetActive(failedSprite.gameObject, false);
                NGUITools.SetActive(sucSprite.gameObject, true);

            }
            else
            {
                NGUITools.SetActive(failedLabel.gameObject, true);
                NGUITools.SetActive(sucLabel.gameObject, false);
                NGUITools.SetActive(failedSprite.gameObject, true);
                NGUITools.SetActive(sucSprite.gameObject, false);
            }
        }

        // The tip follows the same three-way split: finals first, then promoted, then not
        // promoted.
        if (tnmtState.Type == TournamentType.TYPE_FINALS)
        {
            tipLabel.text = I18NUtil.GetValue("tnmt_result_final_round_tip");
        }
        else if (tnmtState.IsPromoted)
        {
            tipLabel.text = I18NUtil.GetValue("tnmt_result_qualify_tip");
        }
        else
        {
            tipLabel.text = I18NUtil.GetValue("tnmt_result_no_qualify_tip");
        }
    }

    private void SetNextShowTnmtPrmt()
    {
        if (tnmtState.Type == TournamentType.TYPE_QUALIFY)
        {
            if (tnmtState.IsPromoted)
            {
                MainSceneLogic.isCheckTnmtResultSucPrmt = true;
            }
            else
            {
                MainSceneLogic.isCheckTnmtQualifyFailPrmt = true;
            }
        }
        else if (tnmtState.Type == TournamentType.TYPE_KONCKOUT)
        {
            if (tnmtState.IsPromoted)
            {
                MainSceneLogic.isCheckTnmtResultSucPrmt = true;
            }
        }
    }

    /// <summary>
    /// Exactly one round object is left active; an unknown type changes none of them.
    /// </summary>
    private void SetWhichRoundActive(int type)
    {
        switch (type)
        {
            case TournamentType.TYPE_QUALIFY:
                NGUITools.SetActive(this.qualifyRoundGo, true);
                NGUITools.SetActive(this.knockoutRoundGo, false);
                NGUITools.SetActive(this.finalRoundGo, false);
                break;

            case TournamentType.TYPE_KONCKOUT:
                NGUITools.SetActive(this.qualifyRoundGo, false);
                NGUITools.SetActive(this.knockoutRoundGo, true);
                NGUITools.SetActive(this.finalRoundGo, false);
                break;

            case TournamentType.TYPE_FINALS:
                NGUITools.SetActive(this.qualifyRoundGo, false);
                NGUITools.SetActive(this.knockoutRoundGo, false);
                NGUITools.SetActive(this.finalRoundGo, true);
                break;
        }
    }

    private void SetRoundComplete()
    {
        switch (tnmtState.Type)
        {
            case TournamentType.TYPE_QUALIFY:
                // Only the qualifying round needs Nth to mark which qualifying round is complete.
                qualifyRoundSc.SetRoundComplete(tnmtState.Nth);
                break;

            case TournamentType.TYPE_KONCKOUT:
                knockoutRoundSc.SetRoundComplete();
                break;

            case TournamentType.TYPE_FINALS:
                finalRoundSc.SetRoundComplete();
                break;
        }
    }

    private void Update()
    {

    }

    public void OnFinishPanelShowAnim()
    {
        finishResultPanelAnimAction(true);
    }
    public void OnFinishPanelHideAnim()
    {
        // The panel is deactivated before the callback, so the caller sees it already hidden.
        NGUITools.SetActive(this.gameObject, false);
        finishResultPanelAnimAction(false);
    }
}
