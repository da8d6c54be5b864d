/*
 * Shows a delayed waiting overlay while the client waits for a server reply tagged with a message
 * code. Show stores the code and fades the backdrop and content in. Hide and IsWaitingMsg accept
 * that code or one exactly msgCodeDelta away, and Hide fades both widgets out.
 */
using com.golf.proto;
using DG.Tweening;
using UnityEngine;
using LuaInterface;

public class WaitingServerRespWindow : BaseWindow
{
    /// <summary>
    /// Example: when shown with 2005, Hide(2005), Hide(3005) and Hide(1005) all match, while
    /// Hide(2006) is ignored and the overlay stays.
    /// </summary>
    private const int msgCodeDelta = 1000;

    public UIWidget blackBgWidget;
    public UIWidget refreshContentWidget;
    private int msgCode;


    public override void Start()
    {
        base.Start();
    }

    public void Show(int msg)
    {
        if (IsShowAble())
        {
            msgCode = msg;
            BaseShow();
            InitWindow();
            PlayWindowShowAnim();
        }
    }

    void PlayWindowShowAnim()
    {
        // Kill by widget id stops a fade still running from an earlier show or hide, so two tweens
        // never drive the same color. The 1 s delay keeps the overlay invisible for short waits;
        // only the content tween reports OnFinishAppearing.
        DOTween.Kill(blackBgWidget, false);
        blackBgWidget.color = new Color(1f, 1f, 1f, 0);
        DOTween.To(()=> blackBgWidget.color, x=> blackBgWidget.color = x, new Color(1f, 1f, 1f, 0.5f), 0.2f).SetDelay(1f).SetId(blackBgWidget);

        DOTween.Kill(refreshContentWidget, false);
        refreshContentWidget.color = new Color(1f, 1f, 1f, 0f);
        DOTween.To(()=> refreshContentWidget.color, x=> refreshContentWidget.color = x, new Color(1f, 1f, 1f, 0.6f), 0.2f).SetDelay(1f)
            .OnComplete(OnFinishPlayWindowShowAnim).SetId(refreshContentWidget);
    }

    private void OnFinishPlayWindowShowAnim()
    {
        OnFinishAppearing();
    }

    private void PlayWindowHideAnim()
    {
        DOTween.Kill(blackBgWidget, false);
        // Fades from the current alpha without delay. If hidden during the show delay, Kill drops
        // the pending fade-in, alpha stays 0 and OnFinishDisappearing still runs after 0.2 s.
        DOTween.To(()=> blackBgWidget.color, x=> blackBgWidget.color = x, new Color(1f, 1f, 1f, 0f), 0.2f).SetId(blackBgWidget);
        DOTween.Kill(refreshContentWidget, false);
        DOTween.To(()=> refreshContentWidget.color, x=> refreshContentWidget.color = x, new Color(1f, 1f, 1f, 0f), 0.2f)
            .OnComplete(OnFinishPlayWindowHideAnim).SetId(refreshContentWidget);
    }

    private void OnFinishPlayWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    public void Hide(int msg)
    {
        if (msg == msgCode || Mathf.Abs(msg - msgCode) == msgCodeDelta)
        {
            if (IsHideAble())
            {
                BaseHide();
                PlayWindowHideAnim();
            }
        }
    }

    void InitWindow()
    {
        InitBaseWindow();
    }

    void Update()
    {

    }

    public override void Back()
    {

    }

    public bool IsWaitingMsg(int targetMsgCode)
    {
        // Returns true only while IsInNormalDisplay holds and the code matches by the same rule as
        // Hide.
        if (IsInNormalDisplay())
        {
            if (targetMsgCode == msgCode || Mathf.Abs(targetMsgCode - msgCode) == msgCodeDelta)
            {
                return true;
            }
        }
        return false;
    }
}
