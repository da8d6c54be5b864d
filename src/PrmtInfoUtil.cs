/*
 * Builds localisation keys from a promotion type and a description id, so type 2 with id 5 gives
 * "prmt_title_2_5". It also loads background textures from Resources by name.
 */
using UnityEngine;

public class PrmtInfoUtil
{
	public static string GetTitleDesc(int type, int desId)
	{
		return I18NUtil.GetValue("prmt_title_" + type + "_" + desId);
	}

	public static string GetAdDesc(int type, int desId)
	{
		return I18NUtil.GetValue("prmt_ad_desc_" + type + "_" + desId);
	}

	public static string GetTip(int type, int desId)
	{
		return I18NUtil.GetValue("prmt_tip_" + type + "_" + desId);
	}

	public static string GetDiscount(int type, int desId)
	{
		return I18NUtil.GetValue("prmt_discount_" + type + "_" + desId);
	}

	public static Texture GetPrmtBgTexture(string name)
	{
		return Resources.Load<Texture>(name);
	}
}
