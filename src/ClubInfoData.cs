/*
 * Holds one club's config record, reports its quality and forwards trail start, stop and clear to
 * the first ClubTrailCtl found under this object. SetClubCfgData must run before GetClubQuality or
 * PlayTail.
 */
using UnityEngine;

public class ClubInfoData : MonoBehaviour
{
	ClubCfgData clubCfgData;

	public ClubInfoData()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void SetClubCfgData(ClubCfgData clubCfgData)
	{
		this.clubCfgData = clubCfgData;
	}

	public int GetClubQuality()
	{
		return clubCfgData.m_Quality;
	}

	public void PlayTail()
	{
		// The controller is looked up again on every call. When no child has one, the call does
		// nothing.
		ClubTrailCtl trailCtl = GetComponentInChildren<ClubTrailCtl>();
		if (trailCtl != null)
		{
			trailCtl.StartTrail(clubCfgData.m_Quality);
		}
	}

	public void StopTrail()
	{
		ClubTrailCtl trailCtl = GetComponentInChildren<ClubTrailCtl>();
		if (trailCtl != null)
		{
			trailCtl.StopTrail();
		}
	}

	public void ClearTrail()
	{
		ClubTrailCtl trailCtl = GetComponentInChildren<ClubTrailCtl>();
		if (trailCtl != null)
		{
			trailCtl.ClearTrail();
		}
	}
}
