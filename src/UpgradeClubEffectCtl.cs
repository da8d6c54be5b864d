/*
 * Plays a card effect with DOTween in three chained phases: the target moves from a given start
 * position and scale to the local origin and moveInEndScale while the background colour fades in,
 * then the effect object shows for effectShowTime, then everything tweens back to the start.
 * StartEffect kills running tweens by their string IDs, activates the object, stores the start
 * state and callback, and begins the move-in; each phase's completion callback starts the next.
 * After the move-out, the background and card are hidden, onFinished runs, and the whole object
 * deactivates two seconds later.
 */
using DG.Tweening;
using UnityEngine;
using System;

public class UpgradeClubEffectCtl : MonoBehaviour
{
    public ClubItemSc clubItemSc;

    public GameObject effectObj;
    public GameObject target;

    public UIWidget bg;

    public float moveInTime = 0.5f;
    private Vector3 startPos;
    private Vector3 startScale;
    public Vector3 moveInEndScale = new Vector3(2, 2, 2);
    protected Action onFinished;

    protected Sequence moveInSequence;

    public Color moveInStartBgColor;
    public Color moveInEndBgColor;

    public float effectShowTime = 1f;

    protected Sequence moveOutSequence;

    public float moveOutTime = 0.5f;

    private Tween moveOutDelayCall;
    private Tween hideDelayCall;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Kills tweens by the string IDs set in each phase, so a restart cannot let an old sequence's
    /// completion chain into the next phase or the pending two-second hide deactivate the newly
    /// started effect.
    /// </summary>
    private void killDoTween()
    {
        DOTween.Kill("moveOutDelayCall");
        DOTween.Kill("hideDelayCall");

        DOTween.Kill("moveInSequence");
        DOTween.Kill("moveOutSequence");
    }

    public void StartEffect(Vector3 startPos, Vector3 startScale, Action onFinished)
    {
        killDoTween();
ActiveTool.ActiveAll(gameObject);
        // Hidden here so the effect object appears only when ShowEffect runs after the move-in
        // completes.
        ActiveTool.DeactiveAll(effectObj);
        this.startPos = startPos;
        this.startScale = startScale;
        this.onFinished = onFinished;
        CardMoveIn();
    }
    public void StartEffect(ClubCfgData clubCfgData, com.golf.proto.CCClubItem ccClubItem, Vector3 startPos, Vector3 startScale, Action onFinished)
    {
        killDoTween();
        ActiveTool.ActiveAll(gameObject);
        ActiveTool.DeactiveAll(effectObj);

        clubItemSc.UpdateUnLockClubInfo(clubCfgData, ccClubItem, false);

        this.startPos = startPos;
        this.startScale = startScale;
        this.onFinished = onFinished;
        CardMoveIn();
    }

    private void CardMoveIn()
    {
        // Join starts all three tweens together, so the sequence lasts moveInTime, 0.5 seconds by
        // default.
        moveInSequence = DOTween.Sequence();
        moveInSequence
            .Join(MoveIn())
            .Join(ScaleIn())
            .Join(FadeIn())
            .SetId("moveInSequence")
            .OnComplete(ShowEffect);
    }

    private void ShowEffect()
    {
        ActiveTool.ActiveAll(effectObj);

        moveOutDelayCall = DOVirtual.DelayedCall(effectShowTime, CardMoveOut);

        moveOutDelayCall.SetId("moveOutDelayCall");
    }

    private void CardMoveOut()
    {
        moveOutSequence = DOTween.Sequence();
        moveOutSequence
            .Join(MoveOut())
            .Join(ScaleOut())
            .Join(FadeOut())
            .SetId("moveOutSequence")
            .OnComplete(OnCardMoveOutFinished);
    }

    private void OnCardMoveOutFinished()
    {
        ActiveTool.DeactiveAll(bg.gameObject);
        ActiveTool.DeactiveAll(clubItemSc.gameObject);

        // Deactivation waits two seconds after the move-out; a StartEffect within that window
        // kills this call by its ID.
        hideDelayCall = DOVirtual.DelayedCall(2, () =>
        {
            ActiveTool.DeactiveAll(gameObject);
        });

        hideDelayCall.SetId("hideDelayCall");

        if (onFinished != null)
        {
            onFinished();
        }
    }

    private Tween FadeIn()
    {
        // The start colour is set before the tween is built so the fade begins from
        // moveInStartBgColor even if an earlier fade was killed midway.
        bg.color = moveInStartBgColor;

        return DOTween.To(() => { return bg.color; }, x => { bg.color = x; }, moveInEndBgColor, moveInTime);

    }

    private Tween MoveIn()
    {
       
        target.transform.localPosition = startPos;

        return target.transform.DOLocalMove(Vector3.zero, moveInTime);
    }

    private Tween ScaleIn()
    {
        target.transform.localScale = startScale;

        return target.transform.DOScale(moveInEndScale, moveInTime);
    }
  
    private Tween FadeOut()
    {
        bg.color = moveInEndBgColor;

        return DOTween.To(() => { return bg.color; }, x => { bg.color = x; }, moveInStartBgColor, moveOutTime);
    }

    private Tween MoveOut()
    {
        // MoveOut, ScaleOut and FadeOut each snap to the move-in end state before tweening back to
        // the stored start values, mirroring the move-in.
        target.transform.localPosition = Vector3.zero;

        return target.transform.DOLocalMove(startPos, moveOutTime);
    }

    private Tween ScaleOut()
    {
        target.transform.localScale = moveInEndScale;

        return target.transform.DOScale(startScale, moveOutTime);
    }
}
