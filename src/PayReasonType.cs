// Pay reasons kept in ShopInfo.payReason; 14 is the tournament's coin shortage, as
// PlayHoleConfirmWindow sets it.
public class PayReasonType
{
	public const int paycoin = 14;
}
