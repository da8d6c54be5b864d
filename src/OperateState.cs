/// <summary>
/// Integer codes for the steps of a shot from start to end, plus a separate series of operation
/// types.
/// </summary>
public class OperateState{
	public OperateState (){}
	//操作状态
	public const int state_start 		= 0; 	//start状态
	public const int state_adj_lp 		= 1; 	//调整落点
	public const int state_adj_strick 	= 2;	//调整击球方式
	public const int state_ball_move 	= 3;	//球滚动中
	public const int state_end 		 	= 4;	//一个步骤操作完毕
	
	/// <summary>
	/// Type codes start at 1, not 0.
	/// </summary>
	public const int type_adj_lp 	 	= 1;
	public const int type_ch_view 	 	= 2;
	public const int type_adj_strick 	= 3;
	public const int type_strick 	 	= 4;
	public const int type_ball_move 	= 5;
	public const int type_ball_move_stop = 6;	//停止移动
}
