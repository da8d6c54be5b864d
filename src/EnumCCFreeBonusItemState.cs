/// <summary>
/// CCFreeBonusItemState.State: showing can be collected, locked waits for UlkTime, received is done.
/// </summary>
public enum EnumCCFreeBonusItemState
{
	ITEM_SHOWING = 0,
	ITEM_LOCKED = 1,
	ITEM_RECEIVED = 2
}
