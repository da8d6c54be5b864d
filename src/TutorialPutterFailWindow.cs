/*
 * Shows the putting-failure message, whose text key comes from a static field that callers can
 * change with SetFailDescKey before calling Show. The continue button is active as soon as the
 * window shows. Tapping it asks the tutorial controller to switch back to putting, and this window
 * does not hide itself on that tap. Hide is public here, so outside code can close the window.
 */
using UnityEngine;
using System;
using DG.Tweening;
public class TutorialPutterFailWindow : BaseWindow
{
    public Transform animNodeTf;
    public UILabel descLabel;
    public UILabel tapContinueLabel;
    public GameObject continueBtnGo;

    /// <summary>
    /// Static, so one key is shared by every instance and persists between shows until
    /// SetFailDescKey changes it again.
    /// </summary>
    private static string failDescKey = "tutorial_putter_fail_aim_right";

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
        // The key is read on every show, so a key set before Show takes effect on that show.
        descLabel.text = I18NUtil.GetValue(failDescKey);
    }
     
    public static void SetFailDescKey(string key)
    {
        failDescKey = key;
    }
    

    void InitWindowText() 
    {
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

    public void Hide()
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
        if (go == continueBtnGo)
        {
            TutorialStrick.instance.SwitchToRePutter();

        }
    }
    #endregion

    public override void Back()
    {
        
    }
}
