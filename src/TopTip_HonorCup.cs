/*
 * Shows a top-of-screen tip when a crown is unlocked or earned, following the same slide-in, hold
 * and slide-out sequence and the same 0–3 state gate as the achievement tip. Awake lifts the
 * panel, spawns both particle effects and adds a copy of the crown icon prefab under the mount
 * point. Show flags TopPopTipUI busy, picks the crown sprite from the config and count, sets the
 * name and a localized text, and centers the row using the fixed iconTotalWidth. Unlike the
 * achievement tip, the particles and the crown bounce always play once the panel has slid in.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 解锁或达成皇冠界面
/// </summary>
public class TopTip_HonorCup : MonoBehaviour
{
    /// <summary>
    /// 状态: 无，显示中，显示完毕，隐藏中
    /// </summary>
    private int state;
    public Transform animNodeTf;
    public Transform leftPointTf;

    /// <summary>
    /// Lift applied in Awake and then undone by the relative show tween. The hide tween moves the
    /// panel up by the same amount.
    /// </summary>
    public int animHeight;
    //皇冠总宽度
    public int iconTotalWidth;
    public int iconAndTextSpan;     //皇冠与文字的间隔

    public GameObject honorCupMountPoint;       //皇冠挂载点
    public GameObject allHonorCupPfb;           //皇冠预设
    /// <summary>
    /// Taken from the prefab copy made in Awake. SetInfo goes through it to pick the crown sprite
    /// that is shown.
    /// </summary>
    private AllHonorCupIconSc allHonorCupIconSc;

    public Transform bounceTransform;  //皇冠Q弹Transform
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

    void Awake()
    {
        SetNoneState();

        //ui动画初始位置，上移
        Vector3 localPos = animNodeTf.transform.localPosition;
        localPos.y += animHeight;
        animNodeTf.transform.localPosition = localPos;

        //创建爆炸粒子
        GameObject boomParticle = SceneParticleUtil.GetParticle(SceneParticleUtil.effect_Scenery, Vector3.zero);
        achBoomParticleSc = boomParticle.AddComponent<AchBoomParticleSc>();
        boomParticle.transform.parent = boomParticlePoint;
        boomParticle.transform.localPosition = Vector3.zero;
        boomParticle.transform.localScale = Vector3.one;

        //创建光晕球
        GameObject glowParticle = SceneParticleUtil.GetParticle(SceneParticleUtil.effect_Scenery01, Vector3.zero);
        achGlowParticleSc = glowParticle.AddComponent<AchGlowParticleSc>();
        glowParticle.transform.parent = glowParticlePoint;
        glowParticle.transform.localPosition = Vector3.zero;
        glowParticle.transform.localScale = Vector3.one;

        //=========皇冠区域
        //皇冠初始化
        GameObject allHonorCup = NGUITools.AddChild(honorCupMountPoint, allHonorCupPfb);
        // Expects the prefab root to carry AllHonorCupIconSc. SetInfo calls it without a null
        // check.
        allHonorCupIconSc = allHonorCup.GetComponent<AllHonorCupIconSc>();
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
    /// <param name="honorCupCfgData"></param>
    public void Show(HonorCupCfgData honorCupCfgData, int cnt)
    {
        // A call is ignored unless state is 0, so only one crown tip runs at a time.
        if (IsShowAble())
        {
            TopPopTipUI.SetBusy(true);
            NGUITools.SetActive(gameObject, true);
            SetInfo(honorCupCfgData, cnt);
            PlayAnim();
        }
    }

    //test
    public void TestShow()
    {
        if (IsShowAble())
        {
            NGUITools.SetActive(gameObject, true);
            // Test data: the world entry at index 0 with a count of 5.
            SetInfo(HonorCupCfgData.GetWorldData(0), 5);

            Recenter();
            PlayAnim();
        }
    }

    private void SetInfo(HonorCupCfgData honorCupCfgData, int cnt)
    {
        string iconSpriteName = HonorCupInfoUtil.GetIconSpriteName(honorCupCfgData, cnt);
        // The sprite name depends on both the config entry and cnt.
        allHonorCupIconSc.UpdateIconVisible(iconSpriteName, 64f);

        titleLabel.text = HonorCupInfoUtil.GetHonorCupName(honorCupCfgData);

        // cnt is passed into the localized template. The result is shortened by the same rule as
        // achievement descriptions: 40 or more characters become the first 37 plus "...".
        string ceremonyStr = I18NUtil.GetValue("top_tip_honor_cup_Pnum", cnt);
        if (ceremonyStr.Length >= 40)
        {
            ceremonyStr = ceremonyStr.Substring(0, 37) + "...";
        }
        contentLabel.text = ceremonyStr;

        Recenter();
    }

    /// <summary>
    /// 根据左边icon的大小, 右边文字的长度，来设定ui整体居中
    /// </summary>
    private void Recenter()
    {
        float titleWidth = titleLabel.printedSize.x;
        float desWidth = contentLabel.printedSize.x;
        // With iconTotalWidth 120, span 15, title 180 and content 240, the total is 375. The left
        // point then goes to x = -187.5 and the right container to x = 135.
        float maxWidth = Mathf.Max(titleWidth, desWidth);

        float totalWidth = iconTotalWidth + iconAndTextSpan + maxWidth;
        ChangeLocalPosX(leftPointTf, -totalWidth / 2f);

        float rightStartWX = iconTotalWidth + iconAndTextSpan;
        ChangeLocalPosX(rightContainer, rightStartWX);
    }

    private void ChangeLocalPosX(Transform tf, float newX)
    {
        Vector3 localPos = tf.localPosition;
        localPos.x = newX;
        tf.localPosition = localPos;
    }

    /// <summary>
    /// 下移出现，皇冠Q弹，停留一定时间，上移隐藏
    /// </summary>
    private void PlayAnim()
    {
        Sequence seq = DOTween.Sequence();


        // The show tween is relative and uses OutBack. Its OnStart sets state 1 only when the
        // slide really starts.
        Tween aniShowTween = animNodeTf.DOLocalMoveY(-animHeight, achInOutAnimTime).SetRelative().SetEase(Ease.OutBack)
            .OnStart(() => OnStartShow());

        Tween aniHideTween = animNodeTf.DOLocalMoveY(animHeight, achInOutAnimTime).SetRelative().SetEase(Ease.InBack)
            .OnStart(() => OnStartHide());

        // Slide in, mark shown and start the effects, wait achStayAnimTime, slide out, pause 0.3
        // s, then deactivate and clear busy.
        seq.Append(aniShowTween);
        seq.AppendCallback(OnCompleteShow);
        seq.AppendInterval(achStayAnimTime);
        seq.Append(aniHideTween);
        seq.AppendInterval(0.3f);
        seq.AppendCallback(OnCompleteHide);
        // Restores state 0 and clears busy even when the sequence is killed early.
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

        // Played on every showing, with no completion check.
        achBoomParticleSc.Play();
        achGlowParticleSc.Play();

        Sequence seq = DOTween.Sequence();
        // Pops the crown to 1.5 scale and bounces it back to 1, using the cup timing fields.
        seq.Append(bounceTransform.transform.DOScale(1.5f, cupOutAnimTime).SetEase(Ease.OutCubic));
        seq.Append(bounceTransform.transform.DOScale(1f, cupBackAnimTime).SetEase(Ease.OutBounce));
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
        // Unity's == reports a destroyed component as null, so nothing is touched on an object
        // that is already gone.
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
