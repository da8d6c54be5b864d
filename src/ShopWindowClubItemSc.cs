/*
 * Shows one daily-special club slot from its server state and its ClubCfgData. When the slot is
 * unlocked, it shows the club name, the player's card count and either the price or a sold-out
 * label; otherwise it shows the unlock tier. IsUnlock compares the highest unlocked vs mode id
 * with the slot's m_UnlockTier.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// One club-card slot of the daily specials: locked until its tier, then the card and its price
/// until the day's limit is bought.
/// </summary>
public class ShopWindowClubItemSc : MonoBehaviour
{
	public GameObject unLockContent;
	public UILabel clubNameLabel;
	public UILabel cardNumLabel;
	public UILabel priceLabel;
	public GameObject sellOutContent;
	public UILabel sellOutLabel;
	public GameObject lockedContent;
	public UILabel lockedLabel;

	private CCStoreDailySpcecialState clubState;
	private ClubCfgData clubCfgData;

	public void UpdateInfo(CCStoreDailySpcecialState clubState)
	{
		this.clubState = clubState;
		// The club shown is the one the server put in the slot, looked up by its item id.
		clubCfgData = ClubCfgData.GetDataById(clubState.Item.Id);
		bool isUnlock = IsUnlock();
		NGUITools.SetActive(unLockContent, isUnlock);
		NGUITools.SetActive(lockedContent, !isUnlock);
		if (isUnlock)
		{
			clubNameLabel.text = ClubInfoUtil.GetClubName(clubCfgData);
			CCClubItem ownClub;
			// Shows 0 when the club is not in the player's dictionary.
			cardNumLabel.text = UserInfo.uiClubDataDict.TryGetValue(clubCfgData.m_Id, out ownClub) ? ownClub.CardNum.ToString() : "0";
			// A null price marks the slot as sold out, so exactly one of the sold-out content or
			// the price label is active.
			StoreClubCfgData storeClubCfgData = ShopInfo.GetClubCardPrice(clubState, clubCfgData);
			NGUITools.SetActive(sellOutContent, storeClubCfgData == null);
			NGUITools.SetActive(priceLabel.gameObject, storeClubCfgData != null);
			if (storeClubCfgData == null)
			{
				sellOutLabel.text = I18NUtil.GetValue("daily_sell_out");
			}
			else
			{
				priceLabel.text = StringUtil.GetNumberWithComma(storeClubCfgData.price1).ToString();
			}
		}
		else
		{
			// The label shows m_UnlockTier + 1. Example: tier 2 is displayed as 3.
			lockedLabel.text = I18NUtil.GetValue("daily_item_unlock_tier_Plevel", StoreDailySpecialCfgData.GetDataById(clubState.Id).m_UnlockTier + 1);
		}
	}

	public bool IsUnlock()
	{
		// Example: with m_UnlockTier 2, the slot unlocks once GetMaxUnlockVsModeId returns 2 or
		// more.
		return VsModeInfo.GetMaxUnlockVsModeId() >= StoreDailySpecialCfgData.GetDataById(clubState.Id).m_UnlockTier;
	}

	public int GetLocId()
	{
		return clubState.Id;
	}

	public ClubCfgData GetClubCfgData()
	{
		return clubCfgData;
	}
}
