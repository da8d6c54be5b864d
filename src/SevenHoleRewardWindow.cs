/*
 * Shows a scrollable list of reward rows, one per LeagueCfgData entry, inside an animated popup.
 * Awake builds the rows once and keeps their item scripts in rewardItemScList. Each Show then
 * fills the labels, pushes league and box data into those rows by index, resets the scroll and
 * plays the frame and background tweens. Closing goes through Hide after expectedRunnable has been
 * set, either to NullExpectedRunnable or to a caller's action.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class SevenHoleRewardWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public UILabel windowTitleLabel;
    public GameObject closeBtnGo;
    public UILabel rankLabel;
    public UILabel rewardsLabel;
    public UILabel boxLabel;
    public UIScrollView scrollView;
    public GameObject itemContainer;
    public GameObject sevenHoleRewardItemPfb;
    /// <summary>
    /// Vertical distance between row centres: rows are placed at y = 0, -span, -2*span, so with 120
    /// the third row sits at -240.
    /// </summary>
    public int itemYCenterSpan;

    /// <summary>
    /// Filled once in Awake in the same order as LeagueCfgData indices, and UpdateInfo relies on
    /// that order to pair row i with entry i.
    /// </summary>
    private IList<SevenHoleRewardItemSc> rewardItemScList = new List<SevenHoleRewardItemSc>();


    protected override void Awake()
    {
        base.Awake();

        UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;

        int dataCount = LeagueCfgData.GetCount();
        
        float currentY = 0;

        for (int i = 0; i < dataCount; i++)
        {
            GameObject obj = NGUITools.AddChild(itemContainer, sevenHoleRewardItemPfb);
            obj.transform.localPosition = new Vector3(0, currentY, 0);
            currentY -= itemYCenterSpan;
            rewardItemScList.Add(obj.GetComponent<SevenHoleRewardItemSc>());
            // Pointing each row at the scroll view lets drags that start on a row scroll the list,
            // and the prefab must carry both this component and SevenHoleRewardItemSc.
            obj.GetComponent<UIDragScrollView>().scrollView = scrollView;
        }
    }

    public override void Start()
    {
        base.Start();

    }

    private void InitWindow() 
    {
        InitBaseWindow();
        
        InitWindowText();

        UpdateInfo();

        // Runs after UpdateInfo so the scroll position is reset against the filled rows.
        scrollView.ResetPosition();
    }

    private void InitWindowText() 
    {
        windowTitleLabel.text = I18NUtil.GetValue("seven_hole_reward_window_title");
        rankLabel.text = I18NUtil.GetValue("seven_hole_reward_window_rank");
        rewardsLabel.text = I18NUtil.GetValue("seven_hole_reward_window_reward");
        boxLabel.text = I18NUtil.GetValue("seven_hole_reward_window_bag");
    }

    public void UpdateInfo()
    {
        //对每个子项进行赋予信息
        for (int i = 0; i < rewardItemScList.Count; i++)
		{
            LeagueCfgData data = LeagueCfgData.GetDataByIndex(i);
            // The box config is looked up by the league id, not by the row index.
            SevenHoleBoxCfgData boxData = SevenHoleBoxCfgData.GetDataByOffset(data.m_Id);

            rewardItemScList[i].UpdateRewardInfo(data.m_Id, boxData);
        }
    }



    public void Show()
    {
        if (IsShowAble())
        {
            BaseShow();
            InitWindow();
            PlayWindowShowAnim();
        }
    }

    private void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }

    public override void HideWithAction(Action action)
    {
        // A pending follow-up is kept and the new action is dropped, but Hide is still called.
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }

        Hide();
    }
    private void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, SetScrollViewPanelDirty);
        DoTweenUtil.BlackBgShowTween(blackBgWd);
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, SetScrollViewPanelDirty);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }
    public void SetScrollViewPanelDirty()
    {
        scrollView.panel.SetDirty();
    }
    public override void Back()
    {
        if (expectedRunnable == null && IsWindowTouchable())
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    // handle click event
    public void OnClickBtnGo(GameObject go)
    {
        if (go == closeBtnGo)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

}
