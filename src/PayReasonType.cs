/// <summary>
/// Pay reasons of the match screens: short of coins for a fee (the play-hole fee is 14).
/// </summary>
public class PayReasonType
{
	public const int paycoin = 13;
	public const int payhole = 14;
}
