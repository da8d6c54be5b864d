/// <summary>
/// Why the player was sent to the shop (ShopInfo.payReason).
/// </summary>
public enum PayReason
{
	PayReasonNone = 0,
	PayReasonBuyItemCoinNotEnough = 1,
	PayReasonBuyItemDiamondNotEnough = 2,
	PayReasonBuyCoinDiamondNotEnough = 3
}
