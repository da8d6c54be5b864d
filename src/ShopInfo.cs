/// <summary>
/// The shop's state: why the player was sent to buy.
/// </summary>
public class ShopInfo
{
	// Staged when a buy confirm opens, taken into payReason when the player accepts it.
	public static int payReasonToConfirm;
	public static int payReason;
}
