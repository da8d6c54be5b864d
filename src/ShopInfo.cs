using System;
using com.golf.proto;

/// <summary>
/// The shop's daily specials as the server last sent them (with the user data), why the player
/// was sent to the shop, and the buy requests.
/// </summary>
public class ShopInfo
{
	// CCBuyItemRequest.Type: what is bought (a promotion is bought under its own type, 12 or 13)
	public const int buy_type_coin = 10;
	public const int buy_type_gem = 11;
	public const int buy_type_daily_special = 202;
	public const int buy_type_ball = 201;

	public static int payReason;
	public static int payReasonToConfirm;

	private static CCStoreDailySpecialStatus dailySpecialStatus;

	public static void SyncDailySpecialStatus(CCStoreDailySpecialStatus status)
	{
		dailySpecialStatus = status;
		ShopWindow.isWindowDataNeedUpdate = true;
	}

	public static void SyncGetDailySpecialResp(CCGetStoreDailySpecialResponse resp)
	{
		if (resp.Result == ResultCode.ok)
		{
			UserInfo.SyncCCUserData(resp.UserData);
		}
	}

	/// <summary>
	/// The buyer's callback gets the answer after the user data is synced, failed or not.
	/// </summary>
	public static void SyncBuyItemResp(CCBuyItemResponse resp, Action<object> callBack)
	{
		if (resp.Result == ResultCode.ok)
		{
			UserInfo.SyncCCUserData(resp.UserData);
		}
		if (callBack != null)
		{
			callBack(resp);
		}
	}

	/// <summary>
	/// True until the specials arrive, and again once their refresh time has passed.
	/// </summary>
	public static bool IsNeedToRefreshNewClub()
	{
		return dailySpecialStatus == null || dailySpecialStatus.RefreshTime <= NetData.GetEstimateServerTime();
	}

	public static void SendReqToGetNewClub()
	{
		NetMgr.Instance().SendMsgHandle.GetStoreDailySpecialRequest();
	}

	public static bool HasReceiveNewClub()
	{
		return !IsNeedToRefreshNewClub();
	}

	public static long GetClubCardRefreshTime()
	{
		return dailySpecialStatus.RefreshTime;
	}

	public static CCStoreDailySpcecialState GetDailyItem(int index)
	{
		return dailySpecialStatus.GetStates(index);
	}

	/// <summary>
	/// A club card slot's price for the cards bought today; null once the slot's daily limit is
	/// bought (the limit ShopDailyItemWindow.IsBuyAble reads) or no price follows.
	/// </summary>
	public static StoreClubCfgData GetClubCardPrice(CCStoreDailySpcecialState clubState, ClubCfgData clubCfgData)
	{
		if (clubState.BuyCnt >= StoreDailySpecialCfgData.GetDataById(clubState.Id).m_BuyToplimit)
		{
			return null;
		}
		return StoreClubCfgData.GetStoreClubCfgData(clubCfgData.m_Quality, clubState.BuyCnt);
	}

	/// <summary>
	/// True when the player came to the shop short of coins.
	/// </summary>
	public static bool IsPayReasonForCoin()
	{
		return payReason == (int)PayReason.PayReasonBuyItemCoinNotEnough
			|| payReason == PayReasonType.paycoin || payReason == PayReasonType.payhole;
	}

	public static void BuyDailyRandomItem(int id, Action<object> callBack)
	{
		NetMgr.Instance().SendMsgHandle.BuyItemRequest(buy_type_daily_special, id, callBack);
	}

	public static void BuyBall(StoreBallCfgData storeBallCfgData, Action<object> callBack)
	{
		NetMgr.Instance().SendMsgHandle.BuyItemRequest(buy_type_ball, storeBallCfgData.m_Id, callBack);
	}

	public static void BuyCoin(StoreCoinCfgData storeCoinCfgData, Action<object> callBack)
	{
		NetMgr.Instance().SendMsgHandle.BuyItemRequest(buy_type_coin, storeCoinCfgData.m_Id, callBack);
	}

	/// <summary>
	/// Gems are paid with real money through the platform's billing; the server grants them only
	/// for a purchase the billing completes.
	/// </summary>
	public static void BuyDiamond(StoreGemCfgData storeGemCfgData, Action<object> callBack)
	{
		Platform.Instance().Billing(DollarCfgData.getSkuByPurchaseItem(buy_type_gem, storeGemCfgData.m_Id));
	}

	public static void BuyPrmt(CCPromotionItem ccPrmtItem)
	{
		NetMgr.Instance().SendMsgHandle.BuyItemRequest(ccPrmtItem.Type, ccPrmtItem.Id, BuyPrmtCallBack);
	}

	/// <summary>
	/// The bought rewards open in the box window (after the promotion window hides).
	/// </summary>
	private static void BuyPrmtCallBack(object respObj)
	{
		CCBuyItemResponse resp = (CCBuyItemResponse)respObj;
		if (resp.Result != ResultCode.ok || MainSceneWindowManager.instance == null)
		{
			return;
		}
		if (MainSceneWindowManager.instance.singlePrmtWindow.IsInNormalDisplay())
		{
			MainSceneWindowManager.instance.singlePrmtWindow.HideToOpenBoxWindow(resp.RitemsList);
		}
		else if (MainSceneWindowManager.instance.shopWindow.IsInNormalDisplay())
		{
			MainSceneWindowManager.instance.openBoxWindow.Show(resp.RitemsList);
		}
	}
}
