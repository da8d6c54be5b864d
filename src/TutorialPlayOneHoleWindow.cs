/*
 * Shows the tutorial prompt to play one hole, with a continue button and a tap label that stay
 * hidden until one second into the show animation. Tapping continue hides the window and opens the
 * black-screen switch window. It passes that window a callback that starts the hole view in the
 * tutorial controller, then logs the step. The click marks expectedRunnable itself and calls Hide
 * directly instead of going through HideWithAction.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class TutorialPlayOneHoleWindow : BaseWindow
{
    public Transform animNodeTf;
    public UILabel descLabel;
    public UILabel tapContinueLabel;
    public GameObject continueBtnGo;

    protected override void Awake()
    {
        base.Awake();
        UIEventListener.Get(continueBtnGo).onClick = OnClickBtnGo;
    }

    public override void Start()
    {
        base.Start();
    }

    void InitWindow()
    {
        InitBaseWindow();
        InitWindowText();
        DisableContinue();
    }

    void InitWindowText() 
    {
        descLabel.text = I18NUtil.GetValue("tutorial_play_one_hole_tip");
        tapContinueLabel.text = I18NUtil.GetValue("tap_to_continue");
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
        // Re-enables the continue controls that InitWindow switched off, one second after the
        // frame tween starts.
        DoTweenUtil.DelayAction(1f, EnableContinue); 
    }

    public void DisableContinue()
    {
        NGUITools.SetActive(continueBtnGo, false);
        NGUITools.SetActive(tapContinueLabel.gameObject, false);
    }

    public void EnableContinue()
    {
        NGUITools.SetActive(continueBtnGo, true);
        NGUITools.SetActive(tapContinueLabel.gameObject, true);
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
        // The null check makes the click one-shot: after the first tap, expectedRunnable holds
        // NullExpectedRunnable, so later taps are ignored while it stays set.
        if(go == continueBtnGo && expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
            // Hide only starts this window's hide tween, and the black screen is shown in the same
            // call, receiving BlackScreenSwitch as its callback.
            GameInWindowManager.instance.blackScreenSwitchWindow.Show(BlackScreenSwitch);
            FlurryUtil.Tutorial_Step("click_play_one_hole");
        }
    }

    public void BlackScreenSwitch()
    {
        TutorialStrick.instance.ViewGolfHole();
    }

    #endregion


    public override void Back()
    {
        
    }
}
