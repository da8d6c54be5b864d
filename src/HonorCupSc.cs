/*
 * Displays one honor cup in a horizontally scrolling strip. UpdateInfo stores the cup config and
 * count, sets the rank text and icon, and greys out cups the player holds none of. While auto
 * scaling is on, Update sizes the cup by its distance from the scroll view. A click opens the
 * history window for this cup with the current history rank status. CompareFunc orders cups with
 * owned ones first, and Recycle stops scaling and tweens before pooling.
 */
using DG.Tweening;
using UnityEngine;

public class HonorCupSc : MonoBehaviour
{
    public GameObject iconPoint;
    public GameObject allHonorCupPfb;
    AllHonorCupIconSc allHonorCupIconSc;
    public GameObject numContainer;
    public UILabel numLabel;
    public Transform rankScaleNode;
    public UILabel rankLabel;
    UIScrollView scrollView;

    /// <summary>
    /// Stored by UpdateInfo and read by the click handler, Print and CompareFunc; not serialized,
    /// so it only holds runtime values.
    /// </summary>
    [System.NonSerialized]
    public HonorCupCfgData honorCupCfgData;
    [System.NonSerialized]
    public int honorCnt;
    /// <summary>
    /// Off by default and reset by Recycle, so a pooled cup stops rescaling until
    /// SetAutoUpdateScale(true) is called again.
    /// </summary>
    bool isAutoUpdateScale;

    void Awake()
    {
        GameObject go = NGUITools.AddChild(iconPoint, allHonorCupPfb);
        allHonorCupIconSc = go.GetComponent<AllHonorCupIconSc>();
        // A click anywhere on the cup's root object opens the history window.
        UIEventListener.Get(gameObject).onClick = OnClickBtn;
    }
	
	void Start () {
        
	}

    public void OnClickBtn(GameObject go)
    {
        com.golf.proto.CCHistoryRankStatus hStatus = MainSceneWindowManager.instance.userInfoWindow.GetHistoryRankStatus();
        MainSceneWindowManager.instance.historyHonorCupWindow.Show(hStatus, honorCupCfgData, honorCnt);
    }
	// Update is called once per frame
	void Update () {

        if (isAutoUpdateScale)
        {
            UpdateItemScale();
        }

	}
    public void SetAutoUpdateScale(bool isAutoUpdateScale)
    {
        this.isAutoUpdateScale = isAutoUpdateScale;
    }

    public void SetRankNodeVisible(bool value)
    {
        rankScaleNode.gameObject.SetActive(value);
    }

    public void UpdateInfo(HonorCupCfgData honorCupCfgData, int honorCnt)
    {
        this.honorCupCfgData = honorCupCfgData;
        this.honorCnt = honorCnt;

        rankLabel.text = HonorCupInfoUtil.GetHonorRankDesc(honorCupCfgData);
        rankScaleNode.localScale = new Vector3(0.66f, 0.66f, 0.66f);
        string iconSpriteName = HonorCupInfoUtil.GetIconSpriteName(honorCupCfgData, honorCnt);
        allHonorCupIconSc.UpdateIconVisible(iconSpriteName, 130);
        // A count of zero or below shows the icon greyed with the count badge hidden; any positive
        // count shows full colour and the number.
        if (honorCnt <= 0)
        {
            allHonorCupIconSc.SetGrey();
            NGUITools.SetActive(numContainer, false);
        }
        else
        {
            allHonorCupIconSc.SetWhite();
            NGUITools.SetActive(numContainer, true);
            numLabel.text = honorCnt.ToString();
        }
    }

    public void UpdateItemScale()
    {
        if (scrollView == null)
        {
            scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
        }
        Vector3 vector = Vector3.zero;
        // The cup's local x plus the scroll view's local x gives its offset from the view origin;
        // it is rounded to whole units before the absolute value is taken.
        float pos = transform.localPosition.x + scrollView.transform.localPosition.x;
        float dis = Mathf.Abs(Mathf.RoundToInt(pos));
        float maxDis = MainSceneWindowManager.instance.userInfoWindow.honor_cup_item_span;
        // Scale falls linearly from 1.0 at distance 0 to 0.8 at one item span and stays at 0.8
        // beyond that. Example: span 200 and distance 50 give per 0.75 and scale 0.95. The 0.0001
        // check skips writes when the scale barely changes.
        if (dis <= maxDis)
        {
            float per = (maxDis - dis) / maxDis;
            float scale = 0.8f + 0.2f * per;
            if (Mathf.Abs(scale - transform.localScale.x) >= 0.0001f)
            {
                vector.Set(scale, scale, 1.0f);
                transform.localScale = vector;
            }
        }
        else
        {
            vector.Set(0.8f, 0.8f, 1.0f);
            transform.localScale = vector;
        }
    }

    public void Print()
    {
        Debug.LogError(honorCnt + " , " + honorCupCfgData.m_Priority);
    }

    public void Recycle()
    {
        isAutoUpdateScale = false;
        // Kills running tweens on this transform so none keeps changing a pooled object.
        DOTween.Kill(transform);
        SimpleObjectPool.Recycle(gameObject);
        NGUIUtil.NotifyParentHasChanged(transform);
    }

    /// <summary>
    /// Sort comparison: cups with a positive count come before cups with none, and within each
    /// group a lower m_Priority comes first. Example: counts 2 and 0 return -1 whatever the
    /// priorities; counts 0 and 0 with priorities 5 and 3 return 1.
    /// </summary>
    public static int CompareFunc(HonorCupSc left, HonorCupSc right)
    {
        if (left.honorCnt > 0)
        {
            if (right.honorCnt > 0)
            {
                if (left.honorCupCfgData.m_Priority < right.honorCupCfgData.m_Priority)
                {
                    return -1;
                }
                else if (left.honorCupCfgData.m_Priority > right.honorCupCfgData.m_Priority)
                {
                    return 1;
                }
                return 0;
            }
            return -1;
        }
        else
        {
            if (right.honorCnt > 0)
            {
                return 1;
            }
            else
            {
                if (left.honorCupCfgData.m_Priority < right.honorCupCfgData.m_Priority)
                {
                    return -1;
                }
                else if (left.honorCupCfgData.m_Priority > right.honorCupCfgData.m_Priority)
                {
                    return 1;
                }
                return 0;
            }
        }
    }
}
