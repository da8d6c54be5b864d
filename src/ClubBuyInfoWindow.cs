/*
 * Shows one daily-special club card: its name, how many were bought against the slot limit, and
 * the price ShopInfo works out from that day's state. The buy button shows only when a price row
 * is found and sends a purchase only when the player's coins cover it; a successful reply closes
 * the window and opens the reward window.
 */
using UnityEngine;
using com.golf.proto;

/// <summary>
/// A club card of the daily specials: its price rises with each card bought that day, up to the
/// slot's daily limit.
/// </summary>
public class ClubBuyInfoWindow : BaseWindow
{
	public Transform animNodeTf;
	public UIWidget blackBgWd;
	public UILabel clubNameLabel;
	public UILabel buyCntLabel;
	public UILabel priceLabel;
	public GameObject buyBtnGo;
	public GameObject closeBtnGo;

	private int locId;
	private StoreClubCfgData storeClubCfgData;

	public override void Start()
	{
		base.Start();
		UIEventListener.Get(buyBtnGo).onClick = OnClickBtn;
		UIEventListener.Get(closeBtnGo).onClick = OnClickBtn;
	}

	// locId: the daily-special slot of the card
	public void Show(int locId, ClubCfgData clubCfgData)
	{
		if (IsShowAble())
		{
			BaseShow();
			InitBaseWindow();
			this.locId = locId;
			// The slot's state supplies the day's buy count for both the label and the price
			// lookup.
			CCStoreDailySpcecialState clubState = ShopInfo.GetDailyItem(locId);
			storeClubCfgData = ShopInfo.GetClubCardPrice(clubState, clubCfgData);
			clubNameLabel.text = ClubInfoUtil.GetClubName(clubCfgData);
			// Reads as bought/limit, for example 2/5.
			buyCntLabel.text = clubState.BuyCnt + "/" + StoreDailySpecialCfgData.GetDataById(locId).m_BuyToplimit;
			// With no price row the button is hidden and the price left blank.
			NGUITools.SetActive(buyBtnGo, storeClubCfgData != null);
			priceLabel.text = storeClubCfgData == null ? string.Empty : StringUtil.GetNumberWithComma(storeClubCfgData.price1).ToString();
			DoTweenUtil.FrameShowTween(animNodeTf, OnFinishAppearing);
			DoTweenUtil.BlackBgShowTween(blackBgWd);
		}
	}

	private void Hide()
	{
		if (IsHideAble())
		{
			BaseHide();
			DoTweenUtil.FrameHideTween(animNodeTf, OnFinishDisappearing);
			DoTweenUtil.BlackBgHideTween(blackBgWd);
		}
	}

	public void OnClickBtn(GameObject go)
	{
		if (go == closeBtnGo)
		{
			Back();
		}
		else if (go == buyBtnGo && UserInfo.baseData.Coin >= storeClubCfgData.price1)
		{
			ShopInfo.BuyDailyRandomItem(locId, BuyCallBackStatic);
		}
	}

	public static void BuyCallBackStatic(object respObj)
	{
		CCBuyItemResponse resp = (CCBuyItemResponse)respObj;
		if (resp.Result == ResultCode.ok && MainSceneWindowManager.instance != null
			&& MainSceneWindowManager.instance.clubBuyInfoWindow.IsInNormalDisplay())
		{
			// The reward window is queued as the window's follow-up, then the window hides.
			MainSceneWindowManager.instance.clubBuyInfoWindow.expectedRunnable = () =>
			{
				MainSceneWindowManager.instance.rewardWindow.Show(resp.RitemsList);
			};
			MainSceneWindowManager.instance.clubBuyInfoWindow.Hide();
		}
	}

	public override void Back()
	{
		if (IsWindowTouchable() && expectedRunnable == null)
		{
			expectedRunnable = NullExpectedRunnable;
			Hide();
		}
	}
}
