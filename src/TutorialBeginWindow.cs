/*
 * Shows the first tutorial window: a localized welcome text that pops in, and a begin button that
 * appears one second after the show animation starts. Tapping the button logs a tutorial step and
 * hides this window. The play-one-hole window is passed along as the action to run after the hide.
 * Show and Hide follow a fixed pattern: the base show or hide bookkeeping runs first, then a frame
 * tween starts, and that tween's completion reports that appearing or disappearing has finished.
 */
using UnityEngine;
using System;
using DG.Tweening;
public class TutorialBeginWindow : BaseWindow
{
    public Transform animNodeTf;
    public UILabel descLabel;
    public GameObject beginGameBtnGo;
    public UILabel beginBtnLabel;

    protected override void Awake()
    {
        base.Awake();
        UIEventListener.Get(beginGameBtnGo).onClick = OnClickBtnGo;
    }

    public override void Start()
    {
        base.Start();
    }

    void InitWindow()
    {
        InitBaseWindow();
        InitWindowText();
        // The button starts hidden on every show, and the delayed action in PlayWindowShowAnim
        // turns it back on, so it cannot be tapped during the show animation.
        NGUITools.SetActive(beginGameBtnGo, false);
    }

    void InitWindowText() 
    {
        descLabel.text = I18NUtil.GetValue("tutorial_strick_welcome_tip");
        beginBtnLabel.text = I18NUtil.GetValue("btn_begin_game");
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

    void Hide()
    {
        if (IsHideAble())
        {
            BaseHide();
            PlayWindowHideAnim();
        }
    }

    public override void HideWithAction(System.Action action)
    {
        // A pending action is never replaced, so if a second hide request arrives, the first
        // request's follow-up is the one kept.
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }
        Hide();
    }

    #region 父界面中动画设置  

    void PlayWindowShowAnim()
    {
        DoTweenUtil.FrameShowTween(animNodeTf, OnFinishWindowShowAnim);
        DoTweenUtil.DelayAction(1f, () =>
        {
            NGUITools.SetActive(beginGameBtnGo, true);
        });
    }

    void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();
    }

    void PlayWindowHideAnim()
    {
        DoTweenUtil.FrameHideTween(animNodeTf, OnFinishWindowHideAnim);
    }

    void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    #endregion
    #region 按钮点击
    public void OnClickBtnGo(GameObject go)
    {
        if(go == beginGameBtnGo)
        {
            FlurryUtil.Tutorial_Step("click_begin");
            HideWithAction(ToShowPlayOneHoleWindow);
        }
    }

    void ToShowPlayOneHoleWindow()
    {
        GameInWindowManager.instance.tutorialUIContainer.tutorialPlayOneHoleWindow.Show();
    }

    #endregion


    public override void Back()
    {
        
    }
}
