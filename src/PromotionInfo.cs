using com.golf.proto;

/// <summary>
/// The promotions the server offers the player (sent with the user data).
/// </summary>
public class PromotionInfo
{
	private static CCPromotionStatus promotionStatus = CCPromotionStatus.DefaultInstance;
	private static BetterList<CCPromotionItem> readyPrmtList = new BetterList<CCPromotionItem>();

	public static void SyncPromotionStatus(CCPromotionStatus status)
	{
		promotionStatus = status;
		ShopWindow.isWindowDataNeedUpdate = true;
	}

	/// <summary>
	/// The promotions that have not ended yet.
	/// </summary>
	public static BetterList<CCPromotionItem> GetAllReadyPrmtList()
	{
		readyPrmtList.Clear();
		long now = NetData.GetEstimateServerTime();
		for (int i = 0; i < promotionStatus.ItemsCount; i++)
		{
			if (promotionStatus.GetItems(i).EndTime > now)
			{
				readyPrmtList.Add(promotionStatus.GetItems(i));
			}
		}
		return readyPrmtList;
	}
}
