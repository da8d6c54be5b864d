public class BallState{
	public BallState (){}
	//球的落点位置状态
	public const int loc_none 		= 0;	//初始化状态
	public const int loc_in_bounds 	= 1;	//球落在界内
	public const int loc_out_bounds = 2;	//球落在界外
	public const int loc_in_hole 	= 3;	//球入洞
	
	//球的选择状态
	public const int select_none 	 = 0;	//初始化状态
	public const int select_unconsume = 1;	//球还未用过
	public const int select_consumed  = 2;	//球已被用过
}
