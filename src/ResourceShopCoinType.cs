/// <summary>
/// Item types of the boxes (see BoxInfoUtil.IsBox).
/// </summary>
public enum ResourceShopCoinType
{
	VS = 7
}
