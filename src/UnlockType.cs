// VsModeCfgData room types; 1 is the tournament's 9-hole round.
public class UnlockType
{
	public const int enum_golf_round_unlock_9_holes = 1;
}
