/*
 * Shows a five-page tutorial that the player steps through with left and right buttons, wrapping
 * around at both ends. Each Show resets to the first page, and UpdatePageInfo fills the title,
 * description, icon and counter from curPageIndex. The show and hide animation hooks call their
 * finish handlers directly, so appearing and disappearing complete within the Show or Hide call.
 * Showing marks the tutorial as seen in the setting data. The close button, the background and
 * Back all close the window through the same expectedRunnable check.
 */
using UnityEngine;
using System;
using DG.Tweening;
using com.golf.proto;

//主场景快速教程窗口
public class QuickTutorialWindow : BaseWindow
{
    // 页面数量
    public const int max_page_index = 4;
    // 页面标题
    public const string quick_tutorial_title_pre = "quick_tutorial_title_";
    // 页面描述
    public const string quick_tutorial_desc_pre = "quick_tutorial_desc_";
    // 图标资源标签
    const string tag_quick_tutorial_tex = "tag_quick_tutorial_tex";
    // 图标资源路径
    const string local_tex_path = "Texture/QuickTutorialTex/";

    public GameObject closeBtnGo;
    public GameObject bgCloseGo;
    public UILabel tutorialTitleLabel;
    public UITexture tutorialIconTex;
    public UILabel tutorialDescLabel;
    public GameObject leftBtnGo;
    public GameObject rightBtnGo;
    public UILabel pageLabel;

    // 当前页数索引[0,max_page_index]
    int curPageIndex = 0;

    protected override void Awake()
    {
        base.Awake();

        // All four buttons share one handler, which tells them apart by comparing the clicked
        // object.
        UIEventListener.Get(closeBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(bgCloseGo).onClick = OnClickBtnGo;
        UIEventListener.Get(leftBtnGo).onClick = OnClickBtnGo;
        UIEventListener.Get(rightBtnGo).onClick = OnClickBtnGo;

    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();
    }

    void InitWindow()
    {
        InitBaseWindow();
        InitWindowText();
        // Reset on every opening, so the tutorial always starts at page one rather than where the
        // player left it.
        curPageIndex = 0;
        UpdatePageInfo();
    }

    void InitWindowText()
    {
    }

    #region show&hide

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
    /// An action that is already pending is kept rather than replaced, so only the first action
    /// requested before closing is stored.
    /// </summary>
    public override void HideWithAction(Action action)
    {
        if (expectedRunnable == null)
        {
            expectedRunnable = action;
        }

        Hide();
    }

    void PlayWindowShowAnim()
    {
        OnFinishWindowShowAnim();
    }

    void OnFinishWindowShowAnim()
    {
        OnFinishAppearing();

		// Set when the window is shown, not when it is closed, so just opening the tutorial counts
		// as having seen it.
		GameData.Instance().settingData.hasShowQuickTutorial = true;
    }

    void PlayWindowHideAnim()
    {
        OnFinishWindowHideAnim();
    }

    void OnFinishWindowHideAnim()
    {
        OnFinishDisappearing();
    }

    #endregion

    void UpdatePageInfo()
    {
        // Keys and icon names are one-based: index 2 reads quick_tutorial_title_3,
        // quick_tutorial_desc_3 and icon_3, and the counter shows "3 / 5".
        tutorialTitleLabel.text = I18NUtil.GetValue(quick_tutorial_title_pre + (curPageIndex + 1));
        tutorialDescLabel.text = I18NUtil.GetValue(quick_tutorial_desc_pre + (curPageIndex + 1));
        tutorialIconTex.mainTexture = SimpleAssetManager.Instance.GetLocalAsset(tag_quick_tutorial_tex, local_tex_path, ("icon_" + (curPageIndex + 1))) as Texture;

        pageLabel.text = (curPageIndex + 1) + " / " + (max_page_index + 1);
    }

    #region btn events

    public void OnClickBtnGo(GameObject go)
    {
        if (go == closeBtnGo)
        {
            if (expectedRunnable == null)
            {
                // expectedRunnable is assigned before Hide, so further close clicks while the
                // window is closing skip this branch.
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == bgCloseGo)
        {
            if (expectedRunnable == null)
            {
                expectedRunnable = NullExpectedRunnable;
                Hide();
            }
        }
        else if (go == leftBtnGo)
        {
            // Going left from the first page wraps to the last: index 0 becomes 4.
            if (curPageIndex >= 1)
            {
                --curPageIndex;
            }
            else
            {
                curPageIndex = max_page_index;
            }

            UpdatePageInfo();
        }
        else if (go == rightBtnGo)
        {
            // Going right from the last page wraps to the first: index 4 becomes 0.
            if (curPageIndex < max_page_index)
            {
                ++curPageIndex;
            }
            else
            {
                curPageIndex = 0;
            }

            UpdatePageInfo();
        }
    }

    public override void Back()
    {
        // Back does nothing while IsWindowTouchable is false.
        if (!IsWindowTouchable())
        {
            return;
        }

        if (expectedRunnable == null)
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }

    #endregion
}
