/// <summary>
/// Payment reason codes by name; only one is defined, with value 15.
/// </summary>
public enum EnumPayReason
{
	TO_SHOP_FROM_GOLD_PRMT = 15
}
