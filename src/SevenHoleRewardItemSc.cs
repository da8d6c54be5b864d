/*
 * Draws one row of the seven-hole reward table for a given league level and box config. The user's
 * own league row is highlighted. Each row shows a badge, a box icon, card counts and an optional
 * ball reward. Clicking the row opens the box info window for the stored box.
 */
using UnityEngine;

public class SevenHoleRewardItemSc : MonoBehaviour {
	public GameObject notSelfContainer;
	public GameObject selfContainer;
	public UISprite badgeSprite;
	public UILabel badgeNameLabel;
	public UISprite boxSprite;
	public Color notSelfColor;
	public UILabel totalNumLabel;
	public UILabel orangeNumLabel;
	public UILabel redNumLabel;
	public UISprite golfSprite;
	public UILabel golfNumLabel;

	/// <summary>
	/// Holds the SevenHoleBoxCfgData passed to UpdateRewardInfo; it stays null until that call and
	/// is what the click hands to the box info window.
	/// </summary>
	private BaseBoxData boxData; 

	private void Awake()
	{
		UIEventListener.Get(gameObject).onClick = OnClickBtnGo;
	}

	private void Start()
	{
	
	}
	
	private void Update()
	{
	
	}

	public void UpdateRewardInfo(int leagueLv, SevenHoleBoxCfgData boxData)
	{
		this.boxData = boxData;
		// Only the row whose level matches the user's shows the self container with a white badge
		// name; all other rows use notSelfColor.
		if (UserInfo.baseData.LeagueLv == leagueLv)
		{
			NGUITools.SetActive(selfContainer, true);
			NGUITools.SetActive(notSelfContainer, false);

			badgeNameLabel.color = Color.white;
		}
		else
		{
			NGUITools.SetActive(selfContainer, false);
			NGUITools.SetActive(notSelfContainer, true);

			badgeNameLabel.color = notSelfColor;
		}

		badgeSprite.spriteName = BadgeInfoUtil.GetBadgeSpriteName(leagueLv);
		badgeNameLabel.text = BadgeInfoUtil.GetBadgeName(leagueLv);

		BoxInfoUtil.UpdateBoxAtlasAndSpriteName(boxSprite, boxData.m_IconId);

		totalNumLabel.text = boxData.GetTotalCardNum().ToString();
		// Arguments 1 and 2 fill the orange and red labels respectively.
		orangeNumLabel.text = boxData.GetShowCardMinNum(1).ToString();
		redNumLabel.text = boxData.GetShowCardMinNum(2).ToString();

		BaseItemData ballItemData = boxData.GetShowBallData();
		// With no ball data, the ball sprite and its count are both hidden, so they always toggle
		// together.
		if (ballItemData != null)
		{
			NGUITools.SetActive(golfSprite.gameObject, true);
			NGUITools.SetActive(golfNumLabel.gameObject, true);
			
			BallInfoUtil.UpdateAtlasAndSpriteName(golfSprite, BallCfgData.GetDataById(ballItemData.id));
			golfNumLabel.text = ballItemData.num.ToString();
		}
		else
		{
			NGUITools.SetActive(golfSprite.gameObject, false);
			NGUITools.SetActive(golfNumLabel.gameObject, false);
		}
	}

	public void OnClickBtnGo(GameObject go)
	{
		MainSceneWindowManager.instance.boxInfoWindow.Show(20, boxData);
	}
}
