using UnityEngine;

/// <summary>
/// The swing trail on a club model, one trail per club quality.
/// </summary>
public class ClubTrailCtl : MonoBehaviour
{
    // One trail per club quality.
    public ParticleSystem[] trailAry = new ParticleSystem[ClubCfgData.quality_epic + 1];

    public void StartTrail(int quality)
    {
        for (int i = 0; i < trailAry.Length; i++)
        {
            trailAry[i].gameObject.SetActive(i == quality);
            if (i == quality)
            {
                trailAry[i].Play();
            }
        }
    }

    public void StopTrail()
    {
        for (int i = 0; i < trailAry.Length; i++)
        {
            trailAry[i].Stop();
        }
    }

    public void ClearTrail()
    {
        for (int i = 0; i < trailAry.Length; i++)
        {
            trailAry[i].Clear();
            trailAry[i].gameObject.SetActive(false);
        }
    }
}
