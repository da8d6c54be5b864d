/*
 * Shows a top-of-screen tip for one achievement state. It fills in the title and description and,
 * for unfinished achievements, a progress bar, then recenters the layout from the printed label
 * widths. One DOTween sequence then slides the panel down, holds it, slides it back up and
 * deactivates it. The int state (0 none, 1 showing, 2 shown, 3 hiding) lets a new Show start only
 * when it is 0, and TopPopTipUI is flagged busy until the sequence ends or is killed. The two
 * particle effects are created once in Awake, and they play only for completed achievements.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.golf.proto;

/// <summary>
/// 成就或元素达成界面
/// </summary>
public class TopTip_AchCompleteUI : MonoBehaviour
{
    /// <summary>
    /// 状态: 无，显示中，显示完毕，隐藏中
    /// </summary>
    private int state;

    public Transform animNodeTf;
    /// <summary>
    /// Distance the panel is lifted in Awake; the show tween moves it down by this amount and the
    /// hide tween moves it back up by the same amount.
    /// </summary>
    public int animHeight = 95;

    public Transform leftPointTf;
    public UISprite iconSprite;

    /// <summary>
    /// icon与文字的间隔
    /// </summary>
    public int iconAndTextSpan = 15;
    public UILabel titleLabel;
    public UILabel contentLabel;

    public Transform boomParticlePoint; //爆炸粒子出生点
    private AchBoomParticleSc achBoomParticleSc;
    public Transform glowParticlePoint; //光晕球粒子出生点
    private AchGlowParticleSc achGlowParticleSc;

    public float achInOutAnimTime;
    public float achStayAnimTime;
    public float cupOutAnimTime;
    public float cupBackAnimTime;

    public Transform rightContainer;
    public float rightContainer_completeY;
    public float rightContainer_notCompleteY;
    public GameObject prgrsBarContainer;
    public UIProgressBar prgrsBar;
    public UILabel prgrsLabel;

    private bool achCompleted;  // 当前成就是否完成

    void Awake()
    {
        SetNoneState();

        //ui动画初始位置，上移
        Vector3 localPos = animNodeTf.transform.localPosition;
        // Starts the panel animHeight above its laid-out spot so that the relative slide down in
        // PlayAnim ends exactly on that spot.
        localPos.y += animHeight;
        animNodeTf.transform.localPosition = localPos;

        //创建爆炸粒子
        GameObject boomParticle = SceneParticleUtil.GetParticle(SceneParticleUtil.effect_Scenery, Vector3.zero);
        // The particle script is attached here, so Play and Hide can later be called on the effect
        // through this reference.
        achBoomParticleSc = boomParticle.AddComponent<AchBoomParticleSc>();
        // The parent is set before local position and scale, so zero and one are measured from the
        // spawn point.
        boomParticle.transform.parent = boomParticlePoint;
        boomParticle.transform.localPosition = Vector3.zero;
        boomParticle.transform.localScale = Vector3.one;

        //创建光晕球
        GameObject glowParticle = SceneParticleUtil.GetParticle(SceneParticleUtil.effect_Scenery01, Vector3.zero);
        achGlowParticleSc = glowParticle.AddComponent<AchGlowParticleSc>();
        glowParticle.transform.parent = glowParticlePoint;
        glowParticle.transform.localPosition = Vector3.zero;
        glowParticle.transform.localScale = Vector3.one;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// UI隐藏
    /// </summary>
    private void SetNoneState()
    {
        state = 0;
        NGUITools.SetActive(gameObject, false);
    }

    /// <summary>
    /// UI可显示
    /// </summary>
    /// <returns></returns>
    public bool IsShowAble()
    {
        if (state == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 开始显示
    /// </summary>
    /// <param name="ccAchState"></param>
    public void Show(CCAchState ccAchState)
    {
        // Any call made while a tip is showing, shown or hiding is dropped, not queued.
        if (IsShowAble())
        {
            TopPopTipUI.SetBusy(true);
            NGUITools.SetActive(gameObject, true);

            SetAchInfo(ccAchState);
            PlayAnim();
        }
    }

    //test
    public void TestShow()
    {
        if (IsShowAble())
        {
            NGUITools.SetActive(gameObject, true);

            // Picks completed or not completed with equal chance, so both layouts can be checked
            // with whatever text the labels already hold.
            achCompleted = RandomUtil.random.Next(0, 2) == 0 ? true : false;
            Recenter();
            PlayAnim();
        }
    }

    private void SetAchInfo(CCAchState ccAchState)
    {
        achCompleted = ccAchState.Completed;
        AchCfgData achCfgData = AchCfgData.GetDataById(ccAchState.Id);
        titleLabel.text = AchInfoUtil.GetAchName(achCfgData.m_DesId);

        string achDesc = AchInfoUtil.GetAchDesc(achCfgData.m_DesId);
        // Descriptions of 40 or more characters are cut to their first 37 plus "...". A
        // 50-character text becomes 40 characters, while a 39-character text is kept whole.
        if (achDesc.Length >= 40)
        {
            achDesc = achDesc.Substring(0, 37) + "...";
        }
        contentLabel.text = achDesc;

        // The progress row is filled only for unfinished achievements, and Recenter shows or hides
        // it again from achCompleted.
        if(!ccAchState.Completed)
        {
            NGUITools.SetActive(prgrsBarContainer, true);
            //进度条
            prgrsBar.value = ccAchState.Progress * 1f / achCfgData.m_Target;
            //进度文字
            prgrsLabel.text = StringUtil.GetNumProgress(ccAchState.Progress, achCfgData.m_Target);
        }

        // This must run after the labels are set, because Recenter measures their printed sizes.
        Recenter();
    }

    /// <summary>
    /// 根据左边icon的大小, 右边文字的长度，来设定ui整体居中
    /// </summary>
    private void Recenter()
    {
        // Width of the progress row: bar background plus an 8-unit gap plus the printed width of
        // the progress text. It is reset to 0 below when the achievement is complete, so it cannot
        // widen the layout.
        float prgrsLabelWitdh = prgrsBar.backgroundWidget.width + 8 + prgrsLabel.printedSize.x;

        /*
         * rightContainer的y位置
         * 已完成进度条不显示，显示时，提升rightContainer高度至进度条位置
         */
        if (achCompleted)
        {
            NGUITools.SetActive(prgrsBarContainer, false);
            Vector3 localPos = rightContainer.transform.localPosition;
            localPos.y = rightContainer_completeY;
            rightContainer.transform.localPosition = localPos;

            prgrsLabelWitdh = 0;
        }
        else
        {
            NGUITools.SetActive(prgrsBarContainer, true);
            Vector3 localPos = rightContainer.transform.localPosition;
            localPos.y = rightContainer_notCompleteY;
            rightContainer.transform.localPosition = localPos;
        }

        float titleWidth = titleLabel.printedSize.x;
        float desWidth = contentLabel.printedSize.x;
        // With icon 64, span 15, title 200, description 180 and progress 150, the widest is 200
        // and the total is 279. The left point then goes to x = -139.5 and the right container to
        // x = 79.
        float maxWidth = Mathf.Max(Mathf.Max(titleWidth, desWidth), prgrsLabelWitdh);
        float totalWidth = iconSprite.width + iconAndTextSpan + maxWidth;

        ChangeLocalPosX(leftPointTf, -totalWidth / 2f);

        float rightStartWX = iconSprite.width + iconAndTextSpan;
        ChangeLocalPosX(rightContainer.transform, rightStartWX);
    }

    private void ChangeLocalPosX(Transform tf, float newX)
    {
        Vector3 localPos = tf.localPosition;
        localPos.x = newX;
        tf.localPosition = localPos;
    }

    /// <summary>
    /// 下移出现，奖杯Q弹，停留一定时间，上移隐藏
    /// </summary>
    private void PlayAnim()
    {
        Sequence seq = DOTween.Sequence();


        // SetRelative makes -animHeight an offset from the current y, and OutBack overshoots
        // slightly before settling. OnStart marks state 1 only once the tween actually begins.
        Tween aniShowTween = animNodeTf.DOLocalMoveY(-animHeight, achInOutAnimTime).SetRelative().SetEase(Ease.OutBack)
            .OnStart(() => OnStartShow());

        Tween aniHideTween = animNodeTf.DOLocalMoveY(animHeight, achInOutAnimTime).SetRelative().SetEase(Ease.InBack)
            .OnStart(() => OnStartHide());

        // Order: slide in, mark shown (with effects), wait achStayAnimTime, slide out, wait 0.3 s,
        // then reset.
        seq.Append(aniShowTween);
        seq.AppendCallback(OnCompleteShow);
        seq.AppendInterval(achStayAnimTime);
        seq.Append(aniHideTween);
        seq.AppendInterval(0.3f);
        seq.AppendCallback(OnCompleteHide);
        // Resets the state and the busy flag if the sequence is killed before its final callback
        // runs.
        seq.OnKill(OnKillAnim);
        seq.Play();
    }

    private void OnStartShow()
    {
        state = 1;
    }

    private void OnCompleteShow()
    {
        state = 2;
        // Only completed achievements get the particles and the icon pop, which scales to 1.5 and
        // then bounces back to 1.
        if (achCompleted)
        {
            achBoomParticleSc.Play();
            achGlowParticleSc.Play();

            Sequence seq = DOTween.Sequence();
            seq.Append(iconSprite.transform.DOScale(1.5f, cupOutAnimTime).SetEase(Ease.OutCubic));
            seq.Append(iconSprite.transform.DOScale(1f, cupBackAnimTime).SetEase(Ease.OutBounce));
        }
    }

    private void OnStartHide()
    {
        state = 3;
    }

    private void OnCompleteHide()
    {
        SetNoneState();
        TopPopTipUI.SetBusy(false);
        achBoomParticleSc.Hide();
        achGlowParticleSc.Hide();
    }

    public void OnKillAnim()
    {
        // Unity's overloaded == treats a destroyed component as null, so this skips the reset when
        // the kill arrives after destruction.
        if (this != null)
        {
            SetNoneState();
            TopPopTipUI.SetBusy(false);
            achBoomParticleSc.Hide();
            achGlowParticleSc.Hide();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}
