using UnityEngine;

/// <summary>
/// One club slot of a club suit: the club's name, coloured by its quality.
/// </summary>
public class ClubTypeItemSc : MonoBehaviour
{
	public UILabel clubNameLabel;

	public void UpdateClubInfo(ClubCfgData clubCfgData)
	{
		clubNameLabel.text = ClubInfoUtil.GetClubName(clubCfgData);
		clubNameLabel.color = ClubInfoUtil.GetColorByQuality(clubCfgData.m_Quality);
	}

	public void SetTouchDisable()
	{
		Collider c = GetComponent<Collider>();
		if (c != null)
		{
			c.enabled = false;
		}
	}
}
