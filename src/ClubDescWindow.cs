/*
 * Shows a popup that describes one club config: its name and description, plus six technique
 * entries, each with an icon, a localized key and a localized description. Show prepares the base
 * window, fills every label, stacks the entries vertically by their printed text height, then
 * plays the frame and black background tweens. Closing always goes through Hide, reached from the
 * close button, Back or HideWithAction, each of which first decides what expectedRunnable holds.
 * Both tweens receive RebuildScrollView, which marks the scroll panel dirty, and their finish
 * callbacks report to the base window.
 */
using UnityEngine;

public class ClubDescWindow : BaseWindow
{
    #region widget

    public Transform animNodeTf;

    public UIWidget blackBgWd;

    public UIScrollView scrollView;

    public UILabel windowTitleLabel;
    public UILabel clubDescKeyLabel;
    public UILabel clubDescValueLabel;

    public UIWidget topNodeWd;
    public Transform powerIconTf;
    public UILabel powerKeyLabel;
    public UILabel powerDescLabel;
    public Transform accuracyIconTf;
    public UILabel accuracyKeyLabel;
    public UILabel accuracyDescLabel;

    public Transform topSpinIconTf;
    public UILabel topSpinKeyLabel;
    public UILabel topSpinDescLabel;
    public Transform backSpinIconTf;
    public UILabel backSpinKeyLabel;
    public UILabel backSpinDescLabel;
    public Transform curlIconTf;
    public UILabel curlKeyLabel;
    public UILabel curlDescLabel;
    public Transform guideLineIconTf;
    public UILabel guideLineKeyLabel;
    public UILabel guideLineDescLabel;

    public UIWidget bottomNodeWd;

    public GameObject closeBtnGo;

    #endregion

    /// <summary>
    /// Set only by InitWindow; InitWindowText reads it for the title and description.
    /// </summary>
    public ClubCfgData clubCfgData;

    public override void Start()
    {
        base.Start();
        UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
    }

    /// <summary>
    /// Order matters: the config must be stored before the text is filled, and the text must be
    /// filled before UpdateInfo, which measures each label's printed size.
    /// </summary>
    private void InitWindow(ClubCfgData clubCfgData)
    {
        this.clubCfgData = clubCfgData;

        InitBaseWindow();
        InitWindowText();

        UpdateInfo();
    }

    private void InitWindowText()
    {
        windowTitleLabel.text = ClubInfoUtil.GetClubName(clubCfgData);
        clubDescKeyLabel.text = I18NUtil.GetValue("club_desc_window_club_desc");

        powerKeyLabel.text = I18NUtil.GetValue("club_info_window_power");
        powerDescLabel.text = I18NUtil.GetValue("club_tec_power_desc");
        accuracyKeyLabel.text = I18NUtil.GetValue("club_info_window_accuracy");
        accuracyDescLabel.text = I18NUtil.GetValue("club_tec_accuracy_desc");

        topSpinKeyLabel.text = I18NUtil.GetValue("club_info_window_topspin");
        topSpinDescLabel.text = I18NUtil.GetValue("club_tec_topspin_desc");
        backSpinKeyLabel.text = I18NUtil.GetValue("club_info_window_backspin");
        backSpinDescLabel.text = I18NUtil.GetValue("club_tec_backspin_desc");
        curlKeyLabel.text = I18NUtil.GetValue("club_info_window_curl");
        curlDescLabel.text = I18NUtil.GetValue("club_tec_curl_desc");
        guideLineKeyLabel.text = I18NUtil.GetValue("club_info_window_guide");
        guideLineDescLabel.text = I18NUtil.GetValue("club_tec_guideline_desc");

        clubDescValueLabel.text = ClubInfoUtil.GetClubDesc(clubCfgData);
    }

    /// <summary>
    /// Walks downward from 0. Each entry puts its icon and key at the current offset and its
    /// description 20 lower. The next entry starts 25 below the end of that description's text.
    /// Example: a top node 100 high puts the power icon at -115 and its description at -135. A
    /// 40-high description then puts accuracy at -200. The last description has no 25 gap, so the
    /// bottom node sits right under its text.
    /// </summary>
    private void UpdateInfo()
    {
        float offsetY = 0;

        VectorUtil.ChangeLocalPosY(topNodeWd.transform, offsetY);
        offsetY -= topNodeWd.localSize.y;
        offsetY -= 15;

        VectorUtil.ChangeLocalPosY(powerIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(powerKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(powerDescLabel.transform, offsetY);
        offsetY -= (powerDescLabel.printedSize.y + 25);

        VectorUtil.ChangeLocalPosY(accuracyIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(accuracyKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(accuracyDescLabel.transform, offsetY);
        offsetY -= (accuracyDescLabel.printedSize.y + 25);

        VectorUtil.ChangeLocalPosY(topSpinIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(topSpinKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(topSpinDescLabel.transform, offsetY);
        offsetY -= (topSpinDescLabel.printedSize.y + 25);

        VectorUtil.ChangeLocalPosY(backSpinIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(backSpinKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(backSpinDescLabel.transform, offsetY);
        offsetY -= (backSpinDescLabel.printedSize.y + 25);

        VectorUtil.ChangeLocalPosY(curlIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(curlKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(curlDescLabel.transform, offsetY);
        offsetY -= (curlDescLabel.printedSize.y + 25);

        VectorUtil.ChangeLocalPosY(guideLineIconTf, offsetY);
        VectorUtil.ChangeLocalPosY(guideLineKeyLabel.transform, offsetY);
        offsetY -= 20;

        VectorUtil.ChangeLocalPosY(guideLineDescLabel.transform, offsetY);
        offsetY -= guideLineDescLabel.printedSize.y;

        VectorUtil.ChangeLocalPosY(bottomNodeWd.transform, offsetY);

        // Runs after every element has moved, so the scroll view adjusts to the new content
        // bounds.
        scrollView.ResetPosition();
    }

    public void Show(ClubCfgData clubCfgData)
    {
        // When the window cannot be shown, nothing happens and the stored config stays as it was.
        if (IsShowAble())
        {
            BaseShow();
            InitWindow(clubCfgData);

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

    public override void HideWithAction(System.Action action)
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
        // RebuildScrollView is passed as a callback so the scroll panel is marked dirty while the
        // frame tween runs.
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

    /// <summary>
    /// Unlike HideWithAction, this overwrites any pending action with NullExpectedRunnable.
    /// </summary>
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
        // Back is ignored while an action is pending or the window is not touchable, so a close
        // already under way is not started again.
        if (expectedRunnable == null && IsWindowTouchable())
        {
            expectedRunnable = NullExpectedRunnable;
            Hide();
        }
    }
}
