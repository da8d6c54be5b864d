/*
 * Shows one ball in the shop, filled from the ball config looked up by id. The config is kept so
 * the owner can read it back through GetBallCfgData.
 */
using UnityEngine;

public class ShopWindowBallItemSc : MonoBehaviour {
	public UILabel nameLabel;
	public UISprite ballSprite;
	public UILabel buyLabel;

	private BallCfgData ballCfgData;

	private void Start()
	{
	
	}
	
	public void UpdateInfo(int ballId)
	{
		ballCfgData = BallCfgData.GetDataById(ballId);

		nameLabel.text = BallInfoUtil.GetBallName(ballCfgData);

		BallInfoUtil.UpdateAtlasAndSpriteName(ballSprite, ballCfgData);

		// The buy text is fetched from localization on each update.
		buyLabel.text = I18NUtil.GetValue("buy_btn");
	}

	private void Update()
	{
	
	}

	public BallCfgData GetBallCfgData()
	{
		return ballCfgData;
	}
}
