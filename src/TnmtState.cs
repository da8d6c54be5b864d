/// <summary>
/// Integer codes for tournaments: star grade, tournament type, entry flow and round stage.
/// </summary>
public class TnmtState {
	//星级状态
	public const int grade_none 	= -1;
	public const int grade_rookie 	=  0;	// 新手
	public const int grade_amateur 	=  1;	// 业余
	public const int grade_expert 	=  2;	// 专家
	public const int grade_master 	=  3;	// 杆神

	//比赛类型
	public const int type_qltn 		=  0;	//资格赛
	public const int type_first 	=  1;	//巡回赛
	public const int type_weekend 	=  2;	//周末赛
	/// <summary>
	/// Type none is 3, after the real types, while grade none is -1.
	/// </summary>
	public const int type_none 		=  3;

	//比赛流程状态
	public const int play_unsignup 		= 0;
	public const int play_signup		= 1;
	public const int play_contesting	= 2;
	public const int play_compelte 		= 3;
	public const int play_settlement 	= 4;
	public const int play_over 			= 5;

	//比赛轮阶段状态
	public const int q1 = 0;
	public const int q2 = 1;
	public const int q3 = 2;
	
}
