/// <summary>
/// Where a server notice (CCNoticeItem.ShowType) is shown.
/// </summary>
public enum EnumShowType
{
	SHOW_TOP = 0,
	SHOW_ICON = 1,
	SHOW_BOTTOM = 2,
}
