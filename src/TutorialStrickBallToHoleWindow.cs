/*
 * Shows the tutorial tip to strike the ball into the hole. Its continue controls are hidden on
 * show and enabled one second into the show animation. Tapping continue marks the window as
 * handled and starts its hide tween. It then tells the tutorial controller to prepare the swing
 * and logs the step. The window has no follow-up action of its own: the swing preparation runs
 * directly from the click.
 */
using UnityEngine;
using System;
using DG.Tweening;
public class TutorialStrickBallToHoleWindow : BaseWindow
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
        // Reset on each show so that controls left active by a previous show cannot be tapped
        // before the delay ends.
        DisableContinue();
    }

    void InitWindowText() 
    {
        descLabel.text = I18NUtil.GetValue("tutorial_strick_ball_to_hole_tip");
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
        // Setting expectedRunnable to NullExpectedRunnable before Hide blocks further taps while
        // the field stays non-null. It also stops a later HideWithAction from installing its own
        // action.
        if(go == continueBtnGo && expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
            TutorialStrick.instance.PrepareSwing();
            FlurryUtil.Tutorial_Step("click_strick_ball_to_hole");
        }


    }


    #endregion


    public override void Back()
    {
        
    }
}
