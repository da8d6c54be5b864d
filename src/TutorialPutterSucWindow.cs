/*
 * Shows the putting-success message with a tap-to-continue prompt, popping in and out with the
 * shared frame tweens. The continue button is usable as soon as the window shows, with no delayed
 * enable. Tapping it starts loading the main scene and logs the tutorial step.
 */
using UnityEngine;
using System;
using DG.Tweening;

public class TutorialPutterSucWindow : BaseWindow
{
    public Transform animNodeTf;
    public UILabel toMatchLabel;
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
    }

    void InitWindowText() 
    {
        toMatchLabel.text = I18NUtil.GetValue("tutorial_putter_suc_to_match");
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

    /// <summary>
    /// Stores the new action only if none is already pending, then starts the hide.
    /// </summary>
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

    #region 按钮

    public void OnClickBtnGo(GameObject go)
    {
        if(go == continueBtnGo)
        {
            // This path neither touches expectedRunnable nor calls Hide, so the window stays as it
            // is while the main scene loads.
            LoadingSceneLogic.LoadToMainScene();
            FlurryUtil.Tutorial_Step("click_to_match");
        }
    }
    #endregion

    public override void Back()
    {
        
    }
}
