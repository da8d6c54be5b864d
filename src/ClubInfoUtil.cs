/*
 * Builds localization keys from a club's ids for its name and description, and maps a quality to a
 * label colour (rare bluish, epic purple, anything else white) or a card sprite name.
 */
using UnityEngine;

public class ClubInfoUtil
{
	public static string GetClubName(ClubCfgData clubCfgData)
	{
		return I18NUtil.GetValue("club_name_" + clubCfgData.m_Id);
	}

	public static string GetClubDesc(ClubCfgData clubCfgData)
	{
		return I18NUtil.GetValue("club_desc_" + clubCfgData.m_DesId);
	}

	public static Color GetColorByQuality(int quality)
	{
		switch (quality)
		{
			case ClubCfgData.quality_rare:
				return new Color(0.3f, 0.6f, 1f);
			case ClubCfgData.quality_epic:
				return new Color(0.7f, 0.3f, 1f);
		}
		return Color.white;
	}

	public static string GetCardSpriteNameByQuality(int quality)
	{
		return "club_card_" + quality;
	}
}
