/*
 * Points a tip at a world position: after showDelayTime the arrow scales in with an overshoot, and
 * after a further handDelayTime a hand sprite loops, sliding down while fading out. Delays and
 * loops are tagged with string ids, so Show, Hide and OnDestroy can cancel them by id.
 */
using UnityEngine;
using DG.Tweening;

public class PullBallTipItem : MonoBehaviour
{
    public UISprite arrowSprite;
    public UISprite handSprite;

    public float showDelayTime;   //显示一段时间后才显示

    //出现的动画
    public float arrowAnimStartScale;
    public float arrowAnimEndScale;
    public float arrowAnimTime;

    public float handDelayTime;  //等手出来动画播完后再显示小手
    public float handMoveDisY;
    public float handMoveAnimTime;
    public float handAnimSpanTime;

    /// <summary>
    /// These ids are the same for every instance, so killing by id stops the matching tweens of all
    /// instances.
    /// </summary>
    string arrowDelayTweenId = "PullBallTipItem_arrowDelayTweenId";
    string handDelayTweenId = "PullBallTipItem_handDelayTweenId";
    string handLoopTweenId = "PullBallTipItem_handLoopTweenId";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        DOTween.Kill(arrowDelayTweenId);
        DOTween.Kill(handLoopTweenId);
    }

    //uiWorldP 引导箭头指向的世界位置
    public void Show(Vector3 uiWorldP)
    {
        transform.position = uiWorldP;
        // Killing the pending delay first means a repeated Show restarts the wait instead of
        // queuing a second callback.
        DOTween.Kill(arrowDelayTweenId);
        DOVirtual.DelayedCall(showDelayTime, PlayHandTween)
        .SetId(arrowDelayTweenId);  //延时动画
    }

    //显示小手动画
    void PlayHandTween()
    {
        NGUITools.SetActive(arrowSprite.gameObject, true);
        // Removes any running scale tween so it cannot overwrite the start scale set next.
        arrowSprite.transform.DOKill();
        arrowSprite.transform.localScale = new Vector3(arrowAnimStartScale, arrowAnimStartScale, arrowAnimStartScale);
        arrowSprite.transform.DOScale(arrowAnimEndScale, arrowAnimTime).SetEase(Ease.OutBack);

        NGUITools.SetActive(handSprite.gameObject, false);
        DOTween.Kill(handLoopTweenId);
        // The delay shares the loop's id, so one Kill cancels either the pending delay or the
        // running loop.
        DOVirtual.DelayedCall(handDelayTime, PlayHandLoopAnim)
        .SetId(handLoopTweenId);
    }

    //播放小手循环动画
    void PlayHandLoopAnim()
    {
        NGUITools.SetActive(handSprite.gameObject, true);
        handSprite.transform.localPosition = Vector3.zero;
        handSprite.color = Color.white;
        var seq = DOTween.Sequence();
        // Relative move from the zeroed position, e.g. handMoveDisY 30 ends at local y -30.
        var t1 = handSprite.transform.DOLocalMoveY(-handMoveDisY, handMoveAnimTime)
        .SetRelative();
        var t2 = DOTween.ToAlpha(() => handSprite.color, x => handSprite.color = x, 0, handMoveAnimTime)
        .SetEase(Ease.InQuad);
        seq.Append(t1);
        seq.Join(t2);
        seq.AppendInterval(handAnimSpanTime);
        // -1 repeats forever: move and fade together, then pause handAnimSpanTime.
        seq.SetLoops(-1);
        seq.SetId(handLoopTweenId);
    }

    //隐藏箭头
    public void Hide()
    {
        SetInActiveAndClearAnim();
    }

    //设置不显示并清理动画
    public void SetInActiveAndClearAnim()
    {
        DOTween.Kill(arrowDelayTweenId);
        DOTween.Kill(handDelayTweenId);
        DOTween.Kill(handLoopTweenId);
        // Tweens are killed first so no delayed callback reactivates these sprites.
        NGUITools.SetActive(arrowSprite.gameObject, false);
        NGUITools.SetActive(handSprite.gameObject, false);
    }
}
