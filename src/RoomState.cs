/// <summary>
/// Integer codes for a match room: overall flow, whose turn it is, round winner, why the turn
/// changed, rematch replies, a player's presence, round readiness and confirmation progress. Each
/// group restarts at 0, so a value only has meaning within its group.
/// </summary>
public class RoomState{
	public RoomState (){}
	//比赛中整体游戏流程状态定义
	public const int running_none 		= 0; 	//空状态
	public const int running_prepare 	= 1; 	//准备
	public const int running_playing 	= 2; 	//进行中
	public const int running_over 		= 3; 	//完成
	public const int running_closing 	= 4;	//关闭

	//比赛双方行动状态
	public const int turn_p1 = 0;	//1号玩家行动状态
	public const int turn_p2 = 1;	//2号玩家行动状态

	//单局游戏结束获胜方定义
	public const int winer_p1 	= 0;	//1号玩家获胜
	public const int winer_p2 	= 1;	//2号玩家获胜
	/// <summary>
	/// After the two player codes, 2 marks a round with no winner.
	/// </summary>
	public const int winer_none = 2;	//决胜负和

	//行动权转换状态定义
	public const int change_turn_noraml = 0;	//正常状态下行动方交替
	public const int change_turn_timeover = 1; 	//某一方超时行动权改变

	//再来一局状态定义
	public const int rematch_none 	= 0;
	public const int rematch_agree 	= 1;
	public const int rematch_reject = 2;

	//玩家在房间中的状态定义
	public const int player_in_room_none 	= 0;
	public const int player_in_room_playing = 1;
	public const int player_in_room_leave 	= 2;
	public const int player_in_room_win 	= 3;
	public const int player_in_room_lose 	= 4;

	//单局准备状态定义
	public const int round_state_unprepare 	= 0;
	public const int round_state_prepared 	= 1;

	//确认状态定义
	public const int confirm_state_none = 0;
	public const int confirm_state_wait = 1;
	public const int confirm_state_done = 2;

	//确认结果状态定义
	public const int confirm_result_state_wait = 0;
	public const int confirm_result_state_done = 1;
}
