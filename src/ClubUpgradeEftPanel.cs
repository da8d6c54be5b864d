/*
 * Forwards the club-upgrade effect request unchanged to the assigned UpgradeClubEffectCtl,
 * including the completion callback.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class ClubUpgradeEftPanel : MonoBehaviour
{
    public UpgradeClubEffectCtl upgradeClubEffectCtl;
    public void Show(ClubCfgData clubCfgData, com.golf.proto.CCClubItem ccClubItem, Vector3 startPos, Vector3 startScale, Action onFinished)
    {
        this.upgradeClubEffectCtl.StartEffect(clubCfgData, ccClubItem, startPos, startScale, onFinished);
    }

}
