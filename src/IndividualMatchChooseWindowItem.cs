/*
 * Drives one card in the match selection carousel. UpdateInfo binds the card to a mode's server
 * state and config, fills sprites, texts and rule values, and picks one of three states: locked,
 * downloading or normal. Update polls download progress each second or room hotness every ten
 * seconds, and scales the card by its distance from the scroll view. A click flips a turned card
 * back, refuses while any scene downloads, enters a ready unlocked mode, or starts its download.
 */
using Boomlagoon.JSON;
using com.golf.enums;
using com.golf.main;
using com.golf.pb;
using Google.ProtocolBuffers.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;


public class IndividualMatchChooseWindowItem : MonoBehaviour
{
    public UISprite bottomBgSprite;
    public UISprite scenePreViewSprite;
    public UILabel titleLabel;
    public UISprite cupFrameSprite;
    public UILabel maxCupAvaliableLabel;//最大奥林匹克杯
    public UILabel winCupLabel;
    public UILabel loseCupLabel;
    public UISprite prizeFrameSprite;
    public UILabel prizeKeyLabel;
    public GameObject prizeLeftPointGo;
    public UILabel prizeCoinLabel;
    public GameObject entryFeeLeftPointGo;
    public UILabel entryFeeCoinLabel;
    public UISprite sceneIconSprite;
    public UISprite sceneIconProSprite;

    public GameObject lockContent;
    public UILabel unlockTipLabel;

    public GameObject roomInfoContent;
    public UILabel playerOnlineLabel;//游戏内玩家已人数

    public GameObject downloadingContent;
    public UIProgressBar prgrsBar;
    public UILabel prgrsBarLabel;

    public UISprite unLockingShadowSprite;
    public UITexture unLockingTex;

    /// <summary>
    /// Hotness flags in display order; UpdateRoomInfo shows the first N of them, where N is the hot
    /// level for the room count.
    /// </summary>
    public List<UISprite> onlineFlagSpriteList=new List<UISprite>();
    /// <summary>
    /// Distance from the scroll view origin at which a card reaches its minimum scale of 0.8.
    /// </summary>
    float itemCenterSpanX = 360;
    /// <summary>
    /// Seconds between room info refreshes while the mode is unlocked and not downloading.
    /// </summary>
    float update_room_info_time_span = 10;
    [System.NonSerialized]
    public UIScrollView scrollView;

    /// <summary>
    /// Both are set by UpdateInfo and read by Update, the click handler and the getters, so
    /// UpdateInfo must run before the card updates or is clicked.
    /// </summary>
    com.golf.proto.CCVsModeState ccVsModeState;
    VsModeCfgData vsModeCfgData;
    UIUnlockingParticleSc unLockingParticleSc;

    public GameObject infoBtnGo;
    public UISprite infoBtnSprite;
    public GameObject frontContent;
    public GameObject backContent;
    public UILabel rulesLabel;
    public UILabel windKeyLabel;
    public UILabel windValueLabel;
    public UILabel accurateKeyLabel;
    public UILabel accurateValueLabel;
    public UISprite ruleFrameSprite;

    /// <summary>
    /// Built once with auto-kill off, so it can be restarted and played forward or backwards any
    /// number of times.
    /// </summary>
    Sequence rotationSq;

    /// <summary>
    /// Fixed widths added to the printed label width when centring the prize row and the entry fee
    /// row.
    /// </summary>
    public float prizeExtWidth = 68;
    public float entryFeeExtWidth = 43;

    void Awake()
    {
        //特效
        GameObject effect_unLock = SceneParticleUtil.GetParticle(SceneParticleUtil.effect_unLock, Vector3.zero);
        // The unlock particle is parented to the card 80 units above its centre and wrapped in a
        // component so it can be hidden or played later.
        effect_unLock.transform.parent = transform;
        effect_unLock.transform.localPosition = new Vector3(0, 80, 0);
        effect_unLock.transform.localScale = Vector3.one;
        unLockingParticleSc = effect_unLock.AddComponent<UIUnlockingParticleSc>();
        //ui界面做一个翻转
        rotationSq = DOTween.Sequence(); 
        rotationSq.Append(transform.DOLocalRotate(new Vector3(0, 90, 0), 0.2f).SetEase(Ease.Linear));
        rotationSq.AppendCallback(OnFlip);
        rotationSq.Append(transform.DOLocalRotate(new Vector3(0, 0, 0), 0.2f).SetEase(Ease.Linear));
        rotationSq.SetAutoKill(false);
        // Paused at once so the flip only plays when the info button or a click on the back starts
        // it.
        rotationSq.Pause();
    }

	// Use this for initialization
	void Start () {
        UIEventListener.Get(gameObject).onClick = OnClickItem;
        UIEventListener.Get(gameObject).onDrag = OnDragItem;
        UIEventListener.Get(infoBtnGo).onClick = OnClickInfoBtn;
	}
    /// <summary>
    /// 翻转的时候需要替换掉内容,让内容始终不失真
    /// </summary>
    public void OnFlip()
    {
        // Forward playback reaches the callback on the way to the back face and shows the back
        // content; backward playback reaches it on the way to the front.
        if (!rotationSq.IsBackwards())
        {
            frontContent.SetActive(false);
            backContent.SetActive(true);
        }
        else
        {
            frontContent.SetActive(true);
            backContent.SetActive(false);
        }
    }

    //先初始化默认的text
    public void InitDefaultText()
    {
        playerOnlineLabel.text = I18NUtil.GetValue("idvd_match_window_plonline");
        prizeKeyLabel.text = I18NUtil.GetValue("idvd_match_window_prize");
        rulesLabel.text = I18NUtil.GetValue("idvd_match_item_rules");
        windKeyLabel.text = I18NUtil.GetValue("idvd_match_item_wind_key");
        accurateKeyLabel.text = I18NUtil.GetValue("idvd_match_item_club_accu_key");
    }
    //主界面数据更新
    public void UpdateInfo(com.golf.proto.CCVsModeState ccVsModeState)
    {
        this.ccVsModeState = ccVsModeState;
        // The mode config is looked up by the id in the server state, and every later field in
        // this method comes from it.
        this.vsModeCfgData = VsModeCfgData.GetDataById(ccVsModeState.ModeId);
        //一些sprite加载
        bottomBgSprite.spriteName = VsModeInfoUtil.GetBottomBgSpriteName(vsModeCfgData.m_IconId);
        scenePreViewSprite.spriteName = VsModeInfoUtil.GetScenePreViewSpriteName(vsModeCfgData.m_IconId);
        cupFrameSprite.spriteName = VsModeInfoUtil.GetCupFrameSpriteName(vsModeCfgData.m_IconId);
        prizeFrameSprite.spriteName = VsModeInfoUtil.GetPrizeFrameSpriteName(vsModeCfgData.m_IconId);
        ruleFrameSprite.spriteName= VsModeInfoUtil.GetPrizeFrameSpriteName(vsModeCfgData.m_IconId);
        infoBtnSprite.spriteName = VsModeInfoUtil.GetInfoBtnPrizeSpriteName(vsModeCfgData.m_IconId);
        sceneIconSprite.spriteName = VsModeInfoUtil.GetIconSpriteName(vsModeCfgData.m_IconId);
        NGUIUtil.SnapSpriteSize(sceneIconSprite);
        // A pro mode shows the pro badge and tints the frames light grey; any other value resets
        // them to white, so a card bound again does not keep the previous tint.
        if (vsModeCfgData.m_IconPro == 1)
        {
            NGUITools.SetActive(sceneIconProSprite.gameObject, true);
            Color c = new Color(0.8588235294117647f, 0.8588235294117647f, 0.8588235294117647f, 1f);
            bottomBgSprite.color = c;
            prizeFrameSprite.color = c;
            cupFrameSprite.color = c;
            ruleFrameSprite.color = c;
            infoBtnSprite.color = c;
        }
        else
        {
            NGUITools.SetActive(sceneIconProSprite.gameObject, false);
            bottomBgSprite.color = Color.white;
            prizeFrameSprite.color = Color.white;
            cupFrameSprite.color = Color.white;
            ruleFrameSprite.color = Color.white;
            infoBtnSprite.color = Color.white;
        }
        //文字设置
        titleLabel.text = VsModeInfoUtil.GetName(vsModeCfgData.m_DesId);
        // Current cups against the mode's cup cap, both abbreviated.
        maxCupAvaliableLabel.text = StringUtil.GetNumberWithKMB(ccVsModeState.Cup) + "/" + StringUtil.GetNumberWithKMB(vsModeCfgData.topLimitData.num);
        winCupLabel.text = I18NUtil.GetValue("idvd_match_window_win_cup_PNum", "+" + StringUtil.GetNumberWithKMB(vsModeCfgData.GetWinCup()));
        loseCupLabel.text = I18NUtil.GetValue("idvd_match_window_lose_cup_PNum", "-" + StringUtil.GetNumberWithKMB(vsModeCfgData.GetLossCup()));
        prizeCoinLabel.text =StringUtil.GetNumberWithComma(vsModeCfgData.GetPrizeCoin()).ToString();

        //奖品添加偏移,进入扣费同理
        float pz_offset =this.prizeExtWidth+ prizeCoinLabel.printedSize.x;
        Vector3 lv = prizeLeftPointGo.transform.localPosition;
        lv.x = (0- pz_offset) / 2f;
        prizeLeftPointGo.transform.localPosition = lv;
        
        entryFeeCoinLabel.text = I18NUtil.GetValue("idvd_match_window_entryfee_pNum", StringUtil.GetNumberWithComma(vsModeCfgData.GetEntryFeeCoin()));

        // Same centring as the prize row; example: 43 plus 57 gives x = -50.
        float entry_offset = this.entryFeeExtWidth + entryFeeCoinLabel.printedSize.x;
        Vector3 rv = entryFeeLeftPointGo.transform.localPosition;
        rv.x = (0 - entry_offset) / 2f;
        entryFeeLeftPointGo.transform.localPosition = rv;

        //rule设置
        if (vsModeCfgData.m_MaxWind > 0)
        {
            windValueLabel.text = I18NUtil.GetValue("idvd_match_item_wind_Pmin_Pmax", vsModeCfgData.m_MinWind, vsModeCfgData.m_MaxWind);
        }
        else
        {
            windValueLabel.text = I18NUtil.GetValue("idvd_match_item_none_wind_effect");
        }

        // Accuracy is shown as 100 minus the debuff; example: a debuff of 30 shows 70, and a
        // debuff of 100 or more shows the no-effect text.
        int val = (100 - vsModeCfgData.m_AccDebuff);
        if (val <= 0)
        {
            accurateValueLabel.text = I18NUtil.GetValue("idvd_match_item_none_speed_effect");
        }
        else
        {
            accurateValueLabel.text = I18NUtil.GetValue("idvd_match_item_club_accu_Pnum", val);
        }

        // The locked state takes precedence; the downloading check only applies to unlocked modes.
        if (!ccVsModeState.Ulck)
        {
            SetToLockState();
        }
        else
        {
            if (IsDownloadingRs())
            {
                SetToDlingState();
            }
            else
            {
                SetToNormalState();
            }
        }
        // Both timers restart, so the first periodic refresh comes a full interval after binding.
        updateDlPrgrsTimeAccu = 0;
        updateRoomInfoTimeAccu = 0;

        //默认文本
        InitDefaultText();

        //翻转控制
        rotationSq.Restart(true);
        rotationSq.Pause();
        frontContent.SetActive(true);
        backContent.SetActive(false);

    }

    void SetToLockState()
    {
        NGUITools.SetActive(lockContent, true);
        NGUITools.SetActive(roomInfoContent, false);
        NGUITools.SetActive(downloadingContent, false);
        // Cups still needed to unlock, clamped at zero when the player already has enough.
        long diffCup = vsModeCfgData.GetUnlockCup()-UserInfo.baseData.Cup;
        if (diffCup < 0)
        {
            diffCup = 0;
        }
        unlockTipLabel.text = I18NUtil.GetValue( "idvd_match_window_unlock_tip_Pnum", StringUtil.GetNumberWithKMB(diffCup));
    }

    void SetToDlingState()
    {
        NGUITools.SetActive(lockContent, false);
        NGUITools.SetActive(roomInfoContent, false);
        NGUITools.SetActive(downloadingContent, true);
        UpdateDlPrgrs();
    }

    void SetToNormalState()
    {
        NGUITools.SetActive(lockContent, false);
        NGUITools.SetActive(roomInfoContent, true);
        NGUITools.SetActive(downloadingContent, false);
        UpdateRoomInfo();
    }

    void Update()
    {
        // Download progress is polled only while this card's mode is the one downloading.
        if (IsDownloadingRs())
        {
            if (IsUpdateDlPrgrsByFixedTime())
            {
                UpdateDlPrgrs();
            }
        }
        // Room info is polled only for unlocked modes that are not downloading; each timer
        // advances only while its own condition holds.
        if (ccVsModeState.Ulck && !IsDownloadingRs())
        {
            if (IsUpdateRoomInfoByFixedTime())
            {
                UpdateRoomInfo();
            }
        }

        UpdateItemScale();
    }

    float updateRoomInfoTimeAccu;
    bool IsUpdateRoomInfoByFixedTime()
    {
        updateRoomInfoTimeAccu += Time.deltaTime;
        if (updateRoomInfoTimeAccu >= update_room_info_time_span)
        {
            // Subtracting the span instead of zeroing keeps the overshoot, so refreshes stay on a
            // 10-second cadence rather than drifting with frame time.
            updateRoomInfoTimeAccu -= update_room_info_time_span;
            return true;
        }
        return false;
    }

    //更新扇子数按钮
    void UpdateRoomInfo()
    {
        int roomCnt = 0;
        // A missing room status counts as zero rooms.
        com.golf.proto.CCVsModeRoomStatus ccVsModeRoomStatus = VsModeInfo.GetVsModeRoomStatus(vsModeCfgData.m_Id);
        if (ccVsModeRoomStatus != null)
        {
            roomCnt = ccVsModeRoomStatus.Cnt;
        }

        int onLineLevel = VsModeInfoUtil.GetRoomHotLevel(roomCnt);

        for (int i = 0; i < onlineFlagSpriteList.Count; i++)
        {
            // The first onLineLevel flags are shown and the rest hidden; a level above the list
            // size shows them all.
            if (i < onLineLevel)
            {
                NGUITools.SetActive(onlineFlagSpriteList[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(onlineFlagSpriteList[i].gameObject, false);
            }
        }
    }

    float updateDlPrgrsTimeAccu;
    bool IsUpdateDlPrgrsByFixedTime()
    {
        updateDlPrgrsTimeAccu += Time.deltaTime;
        if (updateDlPrgrsTimeAccu >= 1)
        {
            // Keeps the overshoot so progress refreshes stay on one-second steps.
            updateDlPrgrsTimeAccu-=1;
            return true;
        }
        return false;
    }

    void UpdateDlPrgrs()
    {
        long alreadyDlSize = DownLoadSceneHelper.GetAlreadyDlSzie();
        long totalDlsize = DownLoadSceneHelper.GetTotalSizeToBeDl();
        prgrsBarLabel.text = StringUtil.GetDlPrgrsDesc(alreadyDlSize, totalDlsize);
        // Multiplying by 1f makes the division floating point rather than integer.
        prgrsBar.value = (alreadyDlSize * 1f) / totalDlsize;
    }

    /// <summary>
    /// Same distance-based scaling as the honor cup item but with a fixed span of 360: distance 90
    /// gives per 0.75 and scale 0.95, and 360 or more gives 0.8.
    /// </summary>
    void UpdateItemScale()
    {
        if (scrollView == null)
        {
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        Vector3 vector=Vector3.zero;
        float pos = transform.localPosition.x + scrollView.transform.localPosition.x;
        float dis = Mathf.Abs(Mathf.RoundToInt(pos));
        if (dis <= itemCenterSpanX)
        {
            float per = (itemCenterSpanX - dis) / itemCenterSpanX;
            float scale = 0.8f + 0.2f * per;
            if (Mathf.Abs(scale - transform.localScale.x) >= 0.0001f)
            {
                vector.Set(scale,
                    scale,
                    1.0f);
                transform.localScale = vector;
            }
        }
        else
        {
            vector.Set(0.8f,
                0.8f,
                1.0f);
            transform.localScale = vector;
        }
    }
    //相关函数
    void OnClickItem(GameObject go)
    {

        // When the back is showing, a click only flips the card back to the front.
        if (backContent.activeSelf)
        {
            BackToFront();
            return;
        }


        // While any scene is downloading, a notice is shown and no card can start another download
        // or enter a mode.
        if (DownLoadSceneHelper.IsDownloadingScene())
        {
            string title = I18NUtil.GetValue("confirm_window_title_downloading_scene_rs");
            string content = I18NUtil.GetValue("confirm_window_content_downloading_scene_rs");
            MainSceneWindowManager.instance.confirmWindow.Show(title, content, null, null);
            return;
        }

        // Locked modes ignore the click. An unlocked mode is entered when nothing is left to
        // download; otherwise its scenes start downloading and the card switches to the
        // downloading state.
        if (ccVsModeState.Ulck)
        {
            IList<int> sceneIdList = VsModeInfoUtil.GetVsModeAllScenes(vsModeCfgData);
            long needDownloadSize = DownLoadSceneHelper.GetScenesNeedDownloadSize(sceneIdList);
            if (needDownloadSize == 0)
            {
                MainSceneWindowManager.instance.individualMatchChooseWindow.OnClickValidIdvdMatchItem(vsModeCfgData);
            }
            else
            {
                //执行下载这个场景相关的内容
                DownLoadSceneHelper.CheckToDlScene(vsModeCfgData, sceneIdList, DlOverCallBack);
                //misc
                SetToDlingState();
            }
        }

    }

    public void OnDragItem(GameObject go, Vector2 delta)
    {
        // Drag deltas are forwarded to the selection window's AddForce.
        MainSceneWindowManager.instance.individualMatchChooseWindow.AddForce(delta);
    }

    void DlOverCallBack()
    {
        // The callback can arrive after the window manager is gone or the window has left normal
        // display, so the card refreshes only when both checks pass.
        if (MainSceneWindowManager.instance != null&&
            MainSceneWindowManager.instance.individualMatchChooseWindow.IsInNormalDisplay())
        {
            //刷新信息
            SetToNormalState();
        }
    }
    public bool IsDownloadingRs()
    {
        // True when this card's mode id equals the id the download helper reports as downloading.
        if (vsModeCfgData.m_Id == DownLoadSceneHelper.GetDownloadingVsModeId())
        {
            return true;
        }
        return false;
    }
    public bool IsUnlock()
    {
        return ccVsModeState.Ulck;
    }

    public int GetVsModeId()
    {
        return vsModeCfgData.m_Id;
    }

    public VsModeCfgData GetVsModeCfgData()
    {
        return vsModeCfgData;
    }

    public void SetUnlockingTexture(bool value)
    {
        NGUITools.SetActive(unLockingShadowSprite.gameObject, value);
        NGUITools.SetActive(unLockingTex.gameObject, value);
    }

    public void SetUnlockingParticleDeActive()
    {
        unLockingParticleSc.Hide();
    }
    /// <summary>
    /// 延迟播放解锁特效
    /// </summary>
    public void PlayUnlockingParticle(float delayTime)
    {
        // Waits delayTime, then hides the unlocking overlay and plays the particle.
        DoTweenUtil.DelayAction(delayTime, PlayUnLockingParticle);
    }

    void PlayUnLockingParticle()
    {
        SetUnlockingTexture(false);
        unLockingParticleSc.Play();
    }

    public void OnClickInfoBtn(GameObject go)
    {
        // Clicks during a flip are ignored so the sequence is never reversed mid-turn.
        if (rotationSq.IsPlaying())
        {
            return;
        }
        rotationSq.PlayForward();
    }
    public void BackToFront()
    {
        if (rotationSq.IsPlaying())
        {
            return;
        }
        rotationSq.PlayBackwards();
    }
}
