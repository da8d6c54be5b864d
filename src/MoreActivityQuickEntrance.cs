/*
 * Rotates quick-entrance tips inside a container: animWidget fades in, holds, fades out and waits,
 * and then a tip is picked again. A timer ticked from Update calls CheckCloseToOpenState, which
 * opens the container once a tip is available. Each time the sequence completes,
 * CheckDisplayContent either replays it with a newly chosen tip or closes the container. One
 * sequence is built lazily by AnimTween and reused through Restart. Only the seven-hole entrance
 * tip is created in Awake and registered in allTipSc.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MoreActivityQuickEntrance : MonoBehaviour {
    public UIWidget animWidget;
    private Sequence _animTween;
    public GameObject itemContainer;

    /// <summary>
    /// True while the container is hidden; it gates CheckCloseToOpenState so the timer opens the
    /// container only from the closed state.
    /// </summary>
    private bool isClosed = true;
    /// <summary>
    /// Cleared and refilled on every CheckOneToDisplay call.
    /// </summary>
    private IList<MoreActivityTipType> tipTypeAvalibleList = new List<MoreActivityTipType>();
    private SimpleTimer checkOpenTimer;

    public GameObject sevenHoleQuickEntrancePfb;

    /// <summary>
    /// Every tip script, so SetAllTipNotDisplayExceptTarget can leave exactly one of them visible.
    /// </summary>
    private IList<MonoBehaviour> allTipSc = new List<MonoBehaviour>();

    private SevenHoleQuickEntranceSc sevenHoleQuickEntranceSc;

    /// <summary>
    /// Durations of the fade-in, hold, fade-out and gap before the next pick, in the order
    /// AnimTween appends them.
    /// </summary>
    public float animShowTime;
    public float animStayTime;
    public float animHideTime;

    public float animSpanTime;

    void Awake()
    {
        checkOpenTimer = new SimpleTimer(1);
        checkOpenTimer.Restart(false);
        checkOpenTimer.OnTime += CheckCloseToOpenState;

        // The tip is instantiated under the container and stays hidden until CheckOneToDisplay
        // chooses it.
        sevenHoleQuickEntranceSc = NGUITools.AddChild(itemContainer, sevenHoleQuickEntrancePfb).GetComponent<SevenHoleQuickEntranceSc>();
        sevenHoleQuickEntranceSc.gameObject.SetActive(false);
        allTipSc.Add(sevenHoleQuickEntranceSc);

        InitToCloseState();
    }

    public Sequence AnimTween
    {
        get
        {
            // The sequence is rebuilt when it was never made or has been killed.
            if (_animTween == null || !_animTween.IsActive())
            {
                _animTween = DOTween.Sequence();
                _animTween.Append(DOTween.ToAlpha(() =>
                {
                    return animWidget.color;
                }, (x) =>
                {
                    animWidget.color = x;
                }, 1.0f, animShowTime).SetEase(Ease.Linear));

                _animTween.AppendInterval(animStayTime);

                _animTween.Append(DOTween.ToAlpha(() =>
                {
                    return animWidget.color;
                }, (x) =>
                {
                    animWidget.color = x;
                }, 0.0f, animHideTime).SetEase(Ease.Linear));

                _animTween.AppendInterval(animSpanTime);
                _animTween.OnComplete(CheckDisplayContent);

                // With auto-kill off and recycling disabled, the same sequence survives completion
                // and can be restarted; otherwise each access after completion would build a new
                // one.
                _animTween.SetAutoKill(false);
                _animTween.SetRecyclable(false);

                // Building the sequence does not start it; each caller decides whether to play or
                // pause it.
                _animTween.Pause();
            }
            return _animTween;
        }
    }

    // Use this for initialization
    void Start () 
	{
    
	}

    private void InitToCloseState()
    {
        isClosed = true;
        itemContainer.SetActive(false);
        // Alpha starts at zero so the first fade begins from invisible.
        animWidget.color = new Color(1, 1, 1, 0);

        AnimTween.Restart(true,-1);
        AnimTween.Play();
    }

    private void CheckCloseToOpenState()
    {
        if (isClosed && CheckOneToDisplay())
        {
            isClosed = false;
            itemContainer.SetActive(true);

            AnimTween.Restart(true, -1);
            AnimTween.Play();
        }
    }

    public bool CheckOneToDisplay()
    {
        tipTypeAvalibleList.Clear();
        if (sevenHoleQuickEntranceSc.HasSevenHoleTip())
        {
            tipTypeAvalibleList.Add(MoreActivityTipType.SevenHoleReward);
        }

        if (tipTypeAvalibleList.Count > 0)
        {
            // Next's upper bound is exclusive, so with a single available type the index is always
            // 0.
            int index = RandomUtil.random.Next(0, tipTypeAvalibleList.Count);
            MoreActivityTipType tipType = tipTypeAvalibleList[index];
            switch (tipType)
            {
                case MoreActivityTipType.SevenHoleReward:
                    sevenHoleQuickEntranceSc.UpdateInfo();
                    SetAllTipNotDisplayExceptTarget(sevenHoleQuickEntranceSc);
                    break;
                default:
                    break;
            }
            // Returns true whenever any type was found, even if the switch falls to default.
            return true;
        }
        return false;
    }

    private void SetAllTipNotDisplayExceptTarget(MonoBehaviour targetSc)
    {
        for (int i = 0; i < allTipSc.Count; i++)
        {
            if (allTipSc[i] != targetSc)
            {
                allTipSc[i].gameObject.SetActive(false);
            }
            else
            {
                allTipSc[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 检查是否需要继续播放
    /// </summary>
    private void CheckDisplayContent()
    {
        // Runs once per completed cycle: the sequence replays with the new tip, or the entrance
        // closes.
        if (CheckOneToDisplay())
        {
            AnimTween.Restart(true, -1);
            AnimTween.Play();
        }
        else
        {
            ChangeToCloseState();
        }
    }

    private void ChangeToCloseState()
    {
        isClosed = true;
        itemContainer.SetActive(false);

        // Rewinds the sequence and holds it paused until CheckCloseToOpenState restarts it.
        AnimTween.Restart(true, -1);
        AnimTween.Pause();
    }

    public void Hide()
    {

    }
	
	// Update is called once per frame
	void Update () 
    {
        // The timer advances only through Update, so polling stops while this component is
        // disabled.
        checkOpenTimer.Update();
    }
}
