/// <summary>
/// Codes for the two swing-control schemes: swing at 0, push at 1.
/// </summary>
public class MiscState {
	public const int strick_swing 	= 0;	//挥杆方案状态-摆动
	public const int strick_push 	= 1;	//挥杆方案状态-推动
}
