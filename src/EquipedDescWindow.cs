/*
 * Shows a popup that lists localized title and content text pairs, with the number of pairs read
 * from a localized string. Awake builds a fixed pool of label pairs once. Show runs the base show
 * step, fills and stacks the labels, then tweens the frame and black backdrop in. The close button
 * and Back set expectedRunnable to NullExpectedRunnable before hiding, while HideWithAction keeps
 * any action already pending.
 */
using Cfg;
using UnityEngine;
using System;
using System.Collections.Generic;
using Data;
using DG.Tweening;

public class EquipedDescWindow : BaseWindow
{
    public Transform animNodeTf;
    public UIWidget blackBgWd;
    public UIScrollView scrollView;
    public UILabel windowTitleLabel;
    public GameObject labelParentGo;
    public GameObject keyLabelPfb;
    public GameObject valueLabelPfb;
    public UIWidget topNodeWd;
    public UIWidget bottomNodeWd;
    public GameObject closeBtnGo;

    public IList<UILabel> keyLabelList = new List<UILabel>();
    public IList<UILabel> valueLabelList = new List<UILabel>();


    protected override void Awake()
    {
        base.Awake();
        // The pool holds 15 pairs and is never grown, so at most 15 pairs can appear; unused pairs
        // are hidden in UpdateInfo.
        for (int i = 0; i < 15; i++)
        {
            UILabel keyLabel = NGUITools.AddChild(labelParentGo, keyLabelPfb).GetComponent<UILabel>();
            keyLabelList.Add(keyLabel);
            UILabel valueLabel = NGUITools.AddChild(labelParentGo, valueLabelPfb).GetComponent<UILabel>();
            valueLabelList.Add(valueLabel);
        }
    }

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
    }

    private void InitWindow()
    {
        InitBaseWindow();
        InitWindowText();
        UpdateInfo();
    }


    private void InitWindowText()
    {
        windowTitleLabel.text = I18NUtil.GetValue("equiped_desc_window_title");
    }

    private void UpdateInfo()
    {
        int descNum = 0;
        string descNumStr = I18NUtil.GetValue("equied_desc_tip_num");
        // If the string does not parse, TryParse leaves descNum at 0 and every label is hidden.
        int.TryParse(descNumStr, out descNum);
        // Clamped to the pool size so indexing below stays in range.
        descNum= Mathf.Min(keyLabelList.Count, descNum);

        for (int i = 0; i < keyLabelList.Count; i++)
        {
            if (i < descNum)
            {
                NGUITools.SetActive(keyLabelList[i].gameObject, true);
                keyLabelList[i].text = I18NUtil.GetValue("equied_desc_tip_title_" + i);
                NGUITools.SetActive(valueLabelList[i].gameObject, true);
                valueLabelList[i].text = I18NUtil.GetValue("equied_desc_tip_content_" + i);
            }
            else
            {
                NGUITools.SetActive(keyLabelList[i].gameObject, false);
                NGUITools.SetActive(valueLabelList[i].gameObject, false);
            }
        }

        {
            // Stacks content downward from 0. Each pair puts its value 20 below its key, and the
            // next key follows after the value's printed height plus 25. For example, with a top
            // height of 40 and value heights of 30 and 50: key0 -45, val0 -65, key1 -120, val1
            // -140, bottom -190.
            float posY = 0;

            VectorUtil.ChangeLocalPosY(topNodeWd.transform, posY);
            posY -= topNodeWd.localSize.y + 5f;

            for (int i = 0; i < descNum; i++)
            {
                VectorUtil.ChangeLocalPosY(keyLabelList[i].transform, posY);
                posY -= 20f;
                VectorUtil.ChangeLocalPosY(valueLabelList[i].transform, posY);
                // printedSize depends on the text assigned in the first loop, so that loop must
                // run first.
                posY -= valueLabelList[i].printedSize.y;
                if (i != descNum-1)
                {
                    posY -= 25f;
                }
            }

            VectorUtil.ChangeLocalPosY(bottomNodeWd.transform, posY);
        }

        // Runs after all positions are set so the scroll view resets against the laid-out content.
        scrollView.ResetPosition();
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
        // An action that is already pending is kept, and the new one is dropped.
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }
        Hide();
    }
    
    private void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim, RebuildScrollView, false);
        DoTweenUtil.BlackBgShowTween(blackBgWd, false);
    }

    private void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim, RebuildScrollView);
        DoTweenUtil.BlackBgHideTween(blackBgWd);
    }

    private void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    private void RebuildScrollView()
    {
        scrollView.panel.SetDirty();
    }

    public void OnClickBtn(GameObject go)
    {
        if (go == closeBtnGo)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }


    public override void Back()
    {
        // Ignored while a hide is pending or the window is not touchable.
        if (expectedRunnable == null && IsWindowTouchable())
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
