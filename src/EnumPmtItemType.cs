/// <summary>
/// CCPromotionItem.Type: the gift package tables a promotion is read from.
/// </summary>
public enum EnumPmtItemType
{
	TriggerGiftPackage = 12,
	ComGiftPackage = 13
}
