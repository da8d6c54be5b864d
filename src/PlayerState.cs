/// <summary>
/// Integer codes for a player's match progress, single-game progress and the camera view while the
/// ball flies; each group starts at 0.
/// </summary>
public class PlayerState{
	//玩家擂台比赛状态定义
	public const int match_none 	= 0; 	//空状态
	public const int match_running 	= 1; 	//进行中
	public const int match_confirm 	= 2;	//单局比赛确认
	public const int match_complete = 3; 	//完成状态

	//玩家单局游戏状态定义
	public const int play_none 		= 0;
	public const int play_running 	= 1;
	public const int play_wait_next = 2;
	public const int play_over 		= 3;

	//球飞行中视角定义
	public const int view_sky 		= 0;
	public const int view_ground 	= 1;
}
