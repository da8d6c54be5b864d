/// <summary>
/// Leaderboard kinds used to choose the board.
/// </summary>
public class LdbdState {
	public const int type_league = 0;	//联盟排行榜
	public const int type_friend = 1;	//好友排行榜
	public const int type_world  = 2;	//世界排行榜
}
