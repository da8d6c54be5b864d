/*
 * Drives the qualifying-round block of the tournament UI: three round markers (q1Go..q3Go), a flag
 * under the current marker, a countdown label and, in detail mode, a pass/fail result and the
 * player's avatar. Callers pick a mode with SetSimpleContent or SetDetailContent, fill the fixed
 * texts with InitTexts, then call UpdateSimpleContentByTnmtState or UpdateDetailContentByTnmtState
 * with the server time and the tournament state. The detail update first runs the simple update,
 * then sets which result widgets and avatar are visible. Each path that rewrites the time label
 * ends by re-centring it through AdjustTimeLabelToCenter.
 */
using UnityEngine;

using com.golf.proto;
using DG.Tweening;

public class TnmtQualifyRoundSc : MonoBehaviour {

    public UILabel tnmtTitleLabel;

    public GameObject q1Go;
    public UILabel q1Label;
    public GameObject q2Go;
    public UILabel q2Label;
    public GameObject q3Go;
    public UILabel q3Label;

    public GameObject qFlagGo;

    public UILabel timeLabel;
    /// <summary>
    /// Extra width added to the time label's printed width before centring; for example a label 200
    /// wide with the default 30 gives a 230-wide row whose left node is placed at x = -115.
    /// </summary>
    public int timeExtWidth = 30;   // 让文字居中的调整宽

    public UILabel resultLabel;
    public UILabel tipLabel;

    public UISprite sucPassSprite;
    public UISprite failedPassSprite;

    /// <summary>
    /// Tints for the result label: green when the player passed qualification, red when not.
    /// </summary>
    Color sucPassColor = Color.green;
    Color failedPassColor = Color.red;
    Color noQualificationColor = Color.red;

    /// <summary>
    /// White at 0.6 alpha marks a round marker whose round is already over; the current and later
    /// markers stay full white.
    /// </summary>
    Color halfAlphaWhite = new Color(1.0f, 1.0f, 1.0f, 0.6f);

    /// <summary>
    /// Left-hand node of the time row, moved by AdjustTimeLabelToCenter; when unassigned the label
    /// is simply not re-centred.
    /// </summary>
    public Transform timeLeftTf;

    public GameObject avatarNodeParent;
    /// <summary>
    /// Stays null until InitAvatar creates it the first time the detail view shows the avatar, so
    /// UpdateAvatar does nothing before then.
    /// </summary>
    private AvatarNodeSc avatarNodeSc;
    
    /// <summary>
    /// Set to content_simple or content_detail by the two mode setters.
    /// </summary>
    private int contentState;
    private int content_simple = 1;
    private int content_detail = 2;

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    // ****************************************************************

    void InitAvatar() {
        // Unity's overloaded bool test, so a destroyed node also counts as missing and a new one
        // is generated.
        if (!avatarNodeSc) {
            avatarNodeSc = AvatarMgr.Instance.GenAvatarNode();
            NGUIUtil.InitAddChild(avatarNodeParent, avatarNodeSc.gameObject);
            // Scales the node so the default avatar texture fills the parent widget's height; the
            // * 1.0f forces floating-point division of the two heights. Example: a parent 100 high
            // and a texture 200 high give scale 0.5 on every axis.
            float scale = avatarNodeParent.GetComponent<UIWidget>().height * 1.0f / avatarNodeSc.defaultAvatarTex.height;
            avatarNodeSc.gameObject.transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    public void UpdateAvatar() {
        if (avatarNodeSc) {
            // Refreshes from UserInfo.baseData, which is why the detail update calls InitAvatar
            // right before this.
            avatarNodeSc.UpdateInfo(UserInfo.baseData, false);
        }
    }
    // ****************************************************************
    public void SetSimpleContent() {
        // Simple mode hides everything but the title, markers, flag and time; each widget is
        // null-checked, so a simple-only layout may leave them unassigned.
        contentState = content_simple;

        if (avatarNodeParent != null) {
            NGUITools.SetActive(avatarNodeParent, false);
        }

        if (resultLabel != null) {
            NGUITools.SetActive(resultLabel.gameObject, false);
        }

        if (sucPassSprite != null) {
            NGUITools.SetActive(sucPassSprite.gameObject, false);
        }
        if (failedPassSprite != null) {
            NGUITools.SetActive(failedPassSprite.gameObject, false);
        }

        if (tipLabel != null) {
            NGUITools.SetActive(tipLabel.gameObject, false);
        }

    }

    /// <summary>
    /// Re-shows the tip that SetSimpleContent hid; a null tip is ignored.
    /// </summary>
    public void SetTipLabelInSimpleMode() {
        if (tipLabel != null) {
            NGUITools.SetActive(tipLabel.gameObject, true);
        }
    }

    /// <summary>
    /// Unlike SetSimpleContent there are no null checks, so the avatar parent, result label, both
    /// sprites and the tip must all be assigned. Everything starts visible;
    /// UpdateDetailContentByTnmtState then hides what does not apply.
    /// </summary>
    public void SetDetailContent() {
        contentState = content_detail;

        NGUITools.SetActive(avatarNodeParent, true);

        NGUITools.SetActive(resultLabel.gameObject, true);
        NGUITools.SetActive(sucPassSprite.gameObject, true);
        NGUITools.SetActive(failedPassSprite.gameObject, true);

        NGUITools.SetActive(tipLabel.gameObject, true);

    }

    // ****************************************************************
    // 设置UI上固定的文本
    // labels in round (tournament)
    public void InitTexts() {
        // The title and the three marker labels are required; only the tip label is optional.
        tnmtTitleLabel.text = I18NUtil.GetValue("tnmt_qualify");
        q1Label.text = I18NUtil.GetValue("q1");
        q2Label.text = I18NUtil.GetValue("q2");
        q3Label.text = I18NUtil.GetValue("q3");

        if (tipLabel != null) {
            tipLabel.text = I18NUtil.GetValue("tnmt_qualify_round_tips");
        }
    }

    // round 完成状态
    // nth : 0 , 1, 2
    // the round had complete
    public void SetRoundComplete(int nth) {
        // Same marker and flag logic as the Type 0 branch of UpdateSimpleContentByTnmtState:
        // markers before nth are dimmed and the flag goes under marker nth, but the label always
        // reads round complete instead of a countdown. An nth outside 0..2 leaves the marker
        // colours as they were.
        Vector3 flagPos = q1Go.transform.position;
        switch (nth) {
            case 0:
                q1Go.GetComponent<UIWidget>().color = Color.white;
                q2Go.GetComponent<UIWidget>().color = Color.white;
                q3Go.GetComponent<UIWidget>().color = Color.white;
                flagPos = q1Go.transform.localPosition;
                break;
            case 1:
                q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                q2Go.GetComponent<UIWidget>().color = Color.white;
                q3Go.GetComponent<UIWidget>().color = Color.white;
                flagPos = q2Go.transform.localPosition;
                break;
            case 2:
                q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                q2Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                q3Go.GetComponent<UIWidget>().color = Color.white;
                flagPos = q3Go.transform.localPosition;
                break;
        }

        // The flag sits 24 units below the chosen marker's local position.
        flagPos.y -= 24;
        qFlagGo.transform.localPosition = flagPos;
        NGUITools.SetActive(qFlagGo, true);

        timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");

        AdjustTimeLabelToCenter();
    }

    // 根据锦标赛状态更新(simple买入方式, 只显示state信息)
    public void UpdateSimpleContentByTnmtState(long serverTime, CCTournamentState state) {
        // m_ReserveTime from this type's config is subtracted from EndTime to split the remaining
        // time into two phases.
        TnmtTypeCfgData tnmtdData = TnmtTypeCfgData.GetData(state.Type);
        switch (state.Type) {
            // qualify round
            case 0:
                Vector3 flagPos = q1Go.transform.position;
                // Nth is the current round (0, 1 or 2): earlier markers are dimmed and the flag
                // moves under the current one.
                switch (state.Nth) {
                    case 0:
                        q1Go.GetComponent<UIWidget>().color = Color.white;
                        q2Go.GetComponent<UIWidget>().color = Color.white;
                        q3Go.GetComponent<UIWidget>().color = Color.white;
                        flagPos = q1Go.transform.localPosition;
                        break;
                    case 1:
                        q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                        q2Go.GetComponent<UIWidget>().color = Color.white;
                        q3Go.GetComponent<UIWidget>().color = Color.white;
                        flagPos = q2Go.transform.localPosition;
                        break;
                    case 2:
                        q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                        q2Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                        q3Go.GetComponent<UIWidget>().color = Color.white;
                        flagPos = q3Go.transform.localPosition;
                        break;
                }

                flagPos.y -= 24;
                qFlagGo.transform.localPosition = flagPos;
                NGUITools.SetActive(qFlagGo, true);

                // Before EndTime - m_ReserveTime the label counts down to that point; after it, it
                // counts down to EndTime as settlement; once EndTime passes it reads round
                // complete. Example: EndTime 1000, m_ReserveTime 100: serverTime 850 shows 50 left
                // in the round, 950 shows 50 left in settlement, 1010 shows complete.
                long endReserveTime = state.EndTime - tnmtdData.m_ReserveTime;

                if (serverTime <= endReserveTime) {
                    string dStr = StringUtil.GetTimeWithColonFormat(endReserveTime - serverTime).ToString();
                    timeLabel.text = I18NUtil.GetValue("tnmt_round_end_in_pTime", dStr);
                }
                else {
                    if (state.EndTime - serverTime > 0) {
                        long dTime = state.EndTime - serverTime;
                        timeLabel.text = I18NUtil.GetValue("tnmt_settlement_end_in_pTime", StringUtil.GetTimeWithColonFormat(dTime));
                    }
                    else {
                        // fix bug : 当前时间已超过 state.EndTime 
                        timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
                    }

                }

                break;
            // Types 1 and 2: all three markers dimmed, no flag, round complete.
            case 1:  // q1ed
            case 2:  // q2ed
                q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                q2Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                q3Go.GetComponent<UIWidget>().color = halfAlphaWhite;

                NGUITools.SetActive(qFlagGo, false);
                timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
                break;
            case 3:  // q3
                // Type 3 uses the same split point the other way round: up to EndTime -
                // m_ReserveTime qualifying reads complete; after it all markers return to full
                // white, the flag goes back under q1 and the label counts down to EndTime.
                long startTime = state.EndTime - tnmtdData.m_ReserveTime;
                if (serverTime <= startTime) {
                    q1Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                    q2Go.GetComponent<UIWidget>().color = halfAlphaWhite;
                    q3Go.GetComponent<UIWidget>().color = halfAlphaWhite;

                    NGUITools.SetActive(qFlagGo, false);
                    timeLabel.text = I18NUtil.GetValue("tnmt_round_complete");
                }
                else {
                    q1Go.GetComponent<UIWidget>().color = Color.white;
                    q2Go.GetComponent<UIWidget>().color = Color.white;
                    q3Go.GetComponent<UIWidget>().color = Color.white;

                    Vector3 flagPos_3 = q1Go.transform.localPosition;
                    flagPos_3.y -= 24;
                    qFlagGo.transform.localPosition = flagPos_3;
                    NGUITools.SetActive(qFlagGo, true);

                    long dTime_3 = state.EndTime - serverTime;
                    // Clamped at zero so a refresh after EndTime shows 0 rather than a negative
                    // countdown.
                    if (dTime_3 < 0)
                        dTime_3 = 0;
                    timeLabel.text = I18NUtil.GetValue("tnmt_round_begin_in_pTime", StringUtil.GetTimeWithColonFormat(dTime_3));
                }

                break;
        }
        // Runs for every Type, including ones no case matches.
        AdjustTimeLabelToCenter();
    }

    /// <summary>
    /// Moves timeLeftTf half of (printed label width + timeExtWidth) left of zero so that row is
    /// centred. printedSize follows the current text, so each caller runs this after setting the
    /// text.
    /// </summary>
    void AdjustTimeLabelToCenter() {
        if (timeLeftTf != null) {
            float extWidth = timeLabel.printedSize.x + timeExtWidth;
            Vector3 leftTimePos = timeLeftTf.localPosition;
            leftTimePos.x = -(extWidth / 2.0f);
            timeLeftTf.localPosition = leftTimePos;
        }
    }

    // 根据锦标赛状态更新数据：详细版（多种底注模式）
    public void UpdateDetailContentByTnmtState(long serverTime, CCTournamentState state) {
        // 调用 Simple update
        UpdateSimpleContentByTnmtState(serverTime, state);

        // The simple update above has already set markers, flag and countdown; this part only
        // decides which of the tip, result label and sprites are visible.
        TnmtTypeCfgData tnmtdData = TnmtTypeCfgData.GetData(state.Type);

        switch (state.Type) {
            // qualify round
            case 0:
                // Qualifying still running: the tip shows and no result yet.
                NGUITools.SetActive(tipLabel.gameObject, true);   // use simple tip;

                NGUITools.SetActive(resultLabel.gameObject, false);
                NGUITools.SetActive(sucPassSprite.gameObject, false);
                NGUITools.SetActive(failedPassSprite.gameObject, false);

                break;
            case 1:  // q1ed
            case 2:  // q2ed
                NGUITools.SetActive(tipLabel.gameObject, false);

                // Pass or fail comes from TournamentInfo, not from state; the result label is
                // tinted to match and exactly one of the two sprites is shown.
                if (TournamentInfo.IsPassQualification()) {
                    NGUITools.SetActive(resultLabel.gameObject, true);
                    resultLabel.text = I18NUtil.GetValue("tnmt_suc_pass");
                    resultLabel.gameObject.GetComponent<UIWidget>().color = sucPassColor;

                    NGUITools.SetActive(sucPassSprite.gameObject, true);
                    NGUITools.SetActive(failedPassSprite.gameObject, false);
                }
                else {
                    NGUITools.SetActive(resultLabel.gameObject, true);
                    resultLabel.text = I18NUtil.GetValue("tnmt_failed_pass");
                    resultLabel.gameObject.GetComponent<UIWidget>().color = failedPassColor;

                    NGUITools.SetActive(sucPassSprite.gameObject, false);
                    NGUITools.SetActive(failedPassSprite.gameObject, true);
                }

                break;

            case 3:  // q3
                long announceTime = state.EndTime - tnmtdData.m_ReserveTime;
                // Same split point as the simple update's Type 3 branch: up to announceTime the
                // qualifying result is shown; after it the tip returns and the result widgets are
                // hidden.
                if (serverTime <= announceTime) {
                    NGUITools.SetActive(tipLabel.gameObject, false);

                    // show result
                    if (TournamentInfo.IsPassQualification()) {
                        NGUITools.SetActive(resultLabel.gameObject, true);
                        resultLabel.text = I18NUtil.GetValue("tnmt_suc_pass");
                        resultLabel.gameObject.GetComponent<UIWidget>().color = sucPassColor;

                        NGUITools.SetActive(sucPassSprite.gameObject, true);
                        NGUITools.SetActive(failedPassSprite.gameObject, false);
                    }
                    else {
                        NGUITools.SetActive(resultLabel.gameObject, true);
                        resultLabel.text = I18NUtil.GetValue("tnmt_failed_pass");
                        resultLabel.gameObject.GetComponent<UIWidget>().color = failedPassColor;

                        NGUITools.SetActive(sucPassSprite.gameObject, false);
                        NGUITools.SetActive(failedPassSprite.gameObject, true);
                    }
                }
                else {
                    NGUITools.SetActive(tipLabel.gameObject, true);

                    // inactive sprite and labels
                    NGUITools.SetActive(resultLabel.gameObject, false);
                    NGUITools.SetActive(sucPassSprite.gameObject, false);
                    NGUITools.SetActive(failedPassSprite.gameObject, false);
                }
                break;

            // Other types keep whatever visibility SetDetailContent or an earlier update left.
            default:
                break;
        }

        CCTournamentState tempTnmtState;
        tempTnmtState = TournamentInfo.GetLastSignUpTnmtState();

        // The avatar follows the last signed-up tournament, not the state passed in: it shows only
        // when that state exists and has Type 0.
        if (tempTnmtState != null && tempTnmtState.Type == 0) {
            NGUITools.SetActive(avatarNodeParent, true);
        }
        else {
            NGUITools.SetActive(avatarNodeParent, false);
        }

        // activeSelf reflects the choice just made; InitAvatar must come before UpdateAvatar,
        // which does nothing without a node.
        if (avatarNodeParent.activeSelf) {
            InitAvatar();
            UpdateAvatar();
        }
    }


}
