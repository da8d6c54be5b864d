/*
 * Fills one row of a past-honor list from either a world or a tournament ranking record. It writes
 * the rank and the start and end times, looks up the matching cup config, shows the cup icon and
 * marks the row as matching or not matching a target honor id. Awake must run before either
 * UpdateInfo overload, because it creates the icon prefab under cupPoint and caches the component
 * both overloads draw into. Recycle returns the row to the object pool.
 */
using Google.ProtocolBuffers.Collections;
using UnityEngine;

public class HistoryHonorItemSc : MonoBehaviour
{
    public UISprite bgSprite;
    public UISprite cupBgSprite;
    public UISprite sameTypeDoteSprite;
    public UISprite notSameTypeDoteSprite;
    public UILabel rankLabel;
    public UILabel timeLabel;
    public GameObject cupPoint;
    public GameObject allHonorCupIconPfb;
    AllHonorCupIconSc allHonorCupIconSc;
    public UISprite shadowSprite;
    /// <summary>
    /// Height limit for the cup icon, used by both UpdateInfo overloads.
    /// </summary>
    int cup_max_height=90;
    void Awake()
    {
        GameObject go = NGUITools.AddChild(cupPoint, allHonorCupIconPfb);
        allHonorCupIconSc = go.GetComponent<AllHonorCupIconSc>();
    }
	void Start () {
        
	}
    //世界历史奖杯
    public void UpdateInfo(com.golf.proto.CCWorldLdbdHistoryRankItem worldRankItem, int targetHonorId)
    {
        // The record's rank is zero-based, so a stored 0 is shown as 1.
        rankLabel.text = I18NUtil.GetValue("world_history_honor_Prank", worldRankItem.Rank+1);
        string st_str = MyTimeUtil.GetLocalTimeSimple( worldRankItem.St);
        string et_str = MyTimeUtil.GetLocalTimeSimple(worldRankItem.Et);
        timeLabel.text = I18NUtil.GetValue("world_history_honor_time_Pst_Pend", st_str, et_str);
        HonorCupCfgData honorData = HonorCupCfgData.GetWorldData(worldRankItem.Level);
        // The second argument is the honor count, as in HonorCupSc; every history row passes 0.
        allHonorCupIconSc.UpdateIconVisible(HonorCupInfoUtil.GetIconSpriteName(honorData, 0), cup_max_height);
        CheckSame(honorData, targetHonorId);
    }

    //赛事历史奖杯
    public void UpdateInfo(com.golf.proto.CCTnmtHistoryRankItem tnmtRankItem, int targetHonorId)
    {
        rankLabel.text = I18NUtil.GetValue("tnmt_history_honor_Prank", tnmtRankItem.Rank + 1);
        string st_str = MyTimeUtil.GetLocalTimeSimple(tnmtRankItem.St);
        string et_str = MyTimeUtil.GetLocalTimeSimple(tnmtRankItem.Et);
        timeLabel.text = I18NUtil.GetValue("tnmt_history_honor_time_Pst_Pend", st_str, et_str);
        HonorCupCfgData honorData = HonorCupCfgData.GetTnmtData(tnmtRankItem.Grade, tnmtRankItem.Level);
        allHonorCupIconSc.UpdateIconVisible(HonorCupInfoUtil.GetIconSpriteName(honorData, 0), cup_max_height);
        CheckSame(honorData, targetHonorId);
    }

    /// <summary>
    /// On a match the shadow is hidden and the same-type dot is shown; otherwise the row is shaded
    /// and the other dot is shown, so exactly one dot is active after either branch.
    /// </summary>
    void CheckSame(HonorCupCfgData honorCupCfgData, int targetHonorId)
    {
        if (honorCupCfgData.m_Id == targetHonorId)
        {
            NGUITools.SetActive(shadowSprite.gameObject, false);
            NGUITools.SetActive(sameTypeDoteSprite.gameObject, true);
            NGUITools.SetActive(notSameTypeDoteSprite.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(shadowSprite.gameObject, true);
            NGUITools.SetActive(sameTypeDoteSprite.gameObject, false);
            NGUITools.SetActive(notSameTypeDoteSprite.gameObject, true);
        }
    }

	void Update () {
	
	}

    public void Recycle()
    {
        // The object goes back to the pool first, then the parent is notified of the change.
        SimpleObjectPool.Recycle(gameObject);
        NGUIUtil.NotifyParentHasChanged(transform);
    }
}
