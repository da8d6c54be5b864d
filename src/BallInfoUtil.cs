public class BallInfoUtil
{
	public static string GetBallName(BallCfgData ballCfgData)
	{
		return I18NUtil.GetValue("ball_name_" + ballCfgData.m_DesId);
	}

	public static void UpdateAtlasAndSpriteName(UISprite sprite, BallCfgData ballCfgData)
	{
		sprite.spriteName = "ball_" + ballCfgData.m_IconId;
	}

	/// <summary>
	/// Set when a ball type the player has not looked at yet arrives.
	/// </summary>
	public static bool hasNewBall;

	public static bool IsHasNewBall()
	{
		return hasNewBall;
	}
}
