/*
 * Introduces the first versus match by showing the rules and a free reward made of a box and a
 * coin prize, then opens the matching window. On each show, InitWindow reads two entries: the
 * versus mode configuration for the first entry of VsModeCfgData.idvd_ids, and the box
 * configuration with id 0. It fills the box sprite, box name and coin text from them. The continue
 * controls are hidden on show and enabled after 0.8 seconds. Tapping continue logs the step and
 * hides this window with ToMatchingWindow as the follow-up.
 */
using UnityEngine;
using DG.Tweening;
using System;
public class TutorialToMatchWindow : BaseWindow
{

    public Transform animNodeTf;
    public UISprite boxSprite;
    public UISprite coinSprite;
    public UILabel ruleLabel;
    public UILabel rewardTitleLabel;
    public UILabel boxDescLabel;
    public UILabel coinNumLabel;
    public GameObject continueBtnGo;
    public UILabel tapContinueLabel;

    protected override void Awake()
    {
        base.Awake();
        UIEventListener.Get(continueBtnGo).onClick = OnClickBtn;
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

        // The same first id is passed to the matching window in ToMatchingWindow, so the reward
        // shown here and the match opened later use one mode entry.
        VsModeCfgData vsModeCfgData  = VsModeCfgData.GetDataById(VsModeCfgData.idvd_ids[0]);
        VsBoxCfgData vsBoxData = VsBoxCfgData.GetDataById(0);
        BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxSprite, vsBoxData.m_IconId);
        NGUIUtil.SnapSpriteSize(boxSprite);
        boxDescLabel.text = BoxInfoUtil.GetBoxName((int)ResourceShopCoinType.VS,vsBoxData.m_DesId);
        coinNumLabel.text = I18NUtil.GetValue("x_coins", vsModeCfgData.GetPrizeCoin());
    }

    void InitWindowText() 
    {
        ruleLabel.text = I18NUtil.GetValue("tutorial_rule_one"); 
        rewardTitleLabel.text = I18NUtil.GetValue("tutorial_free_reward");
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
        // The delay is 0.8 seconds here, against one second in the other tutorial prompts that
        // delay their continue controls.
        DoTweenUtil.DelayAction(0.8f, EnableContinue);   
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

    #endregion

    public void OnClickBtn(GameObject go)
    {
        if(go == continueBtnGo)
        {
            // Repeat taps reach HideWithAction again, but it keeps the action already pending, so
            // ToMatchingWindow is not replaced.
            HideWithAction(ToMatchingWindow);
            FlurryUtil.Tutorial_Step("tutorial_pvp_click_begin" ,false);
        }
    }

    void ToMatchingWindow()
    {
        MainSceneWindowManager.instance.matchingWindow.Show(VsModeCfgData.idvd_ids[0]);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void Back()
    {
       
    }
}
