/*
 * Holds the shared codes and tuning values of a pool game client as public const and static
 * members, plus a few helpers that turn a cue's attribute units into force, spin and aim length.
 * Constants form groups of integer codes and string keys: actions, item types, result codes, mail,
 * friend and activity states. The static fields are mutable tuning values. Derived static fields
 * are computed once, in textual order, when the type is initialised. The helper methods read
 * MAX_STRENGTH, MAX_SPIN, MAX_AIM_LENGTH, the unit BASE and MAX fields and the sensitivity fields
 * at call time.
 */
using UnityEngine;
using QFramework;

/// <summary>
/// Var has only static and const members and no instance state. Const values are copied by the
/// compiler into every use. Public static fields can be reassigned by any code, and the helper
/// methods at the bottom see the new values on their next call.
/// </summary>
public class Var
{
    	public static bool TEST = true;
	public static string DEBUG_TOKEN = "token_new";
	 public static int NET_WAIT_DURATION = 10;
	 public static int TIME_HEAR_BEAT_SOCKET = 10000;           	//心跳时间
     public static int TIME_GET_ROOMMGR_STATE = 60000;          //获取服务器状态间隔
	public static float NET_STATE_CHECK_INTERVAL = 15; 
    /// <summary>
    /// These defaults are mutable strings. IsIPValid compares against whatever INVALID_IP holds at
    /// the time of the call, so reassigning it changes which address is rejected.
    /// </summary>
    public static string INVALID_UID = "1234";                  //默认uid
    public static string INVALID_FACEBOOK_ID = "undefined";     //默认facebookid
    public static string INVALID_TOKEN = "1234";                //默认token
    public static string INVALID_IP = "1234";                   //默认IP
    /// <summary>
    /// Login and reconnect each get their own timeout, try count and offline time. Changing one
    /// value of a pair leaves the other flow's value as it was.
    /// </summary>
    public static int TIMEOUT_LOGIN = 30;                      //登陆超时
    public static int TIMEOUT_RECONNECT = 25;                  //重连超时
    public static int MAX_TRYTIMES_LOGIN = 3;                  //登陆尝试次数
    public static int MAX_TRYTIMES_RECONNECT = 3;              //重连尝试次数
    public static int OFFLINE_TIME_LOGIN = 8;                   //离线时间
    public static int OFFLINE_TIME_RECONNECT = 8;               //重连离线时间
    /// <summary>
    /// All four round times start at 30, inside the MINROUNDTIME..MAXROUNDTIME range of 1 to 60.
    /// Nothing in this class clamps a reassigned round time to that range.
    /// </summary>
    public static float FINAL_ROUNDTIME = 30;
    public static float ROUNDTIME = 30;
    public static float STANDARD_ROUNDTIME = 30;
    public static float STANDARD_ROUNDTIME_LOC = 30;
    public static float MAXROUNDTIME = 60;
    public static float MINROUNDTIME = 1;
    /// <summary>
    /// MAX_STRENGTH is the force a cue reaches at rate 1 in GetCueForce. It also fixes the cut
    /// points in GetStrenthRangeId: with 12000 they fall at 4000 and 8000.
    /// </summary>
    public static float MAX_STRENGTH = 12000;
    /// <summary>
    /// With MAX_SPIN at 1.0, GetCueSpin's maxSpin equals the unit rate itself.
    /// </summary>
    public static float MAX_SPIN = 1.0f;
    /// <summary>
    /// MAX_AIM_LENGTH is the aim length at rate 1. With aim unit 0, GetCueAimLength gives 6 × 5/15
    /// = 2.
    /// </summary>
    public static float MAX_AIM_LENGTH = 6;
    /// <summary>
    /// Each cue stat adds its BASE before dividing by its MAX, so even unit 0 gives a non-zero
    /// rate: 4/14 for strength, and 5/15 for spin and aim.
    /// </summary>
    public static float CUE_STRENGTH_UNIT_BASE = 4; //杆力单元基础数
    /// <summary>
    /// 杆力单元最大值，在BASE基础上加10
    /// </summary>
    public static float CUE_STRENTH_UNIT_MAX = 10 + CUE_STRENGTH_UNIT_BASE;
    /// <summary>
    /// Each MAX is computed once, at type initialisation, from the BASE declared just above it,
    /// giving 14, 15 and 15. This relies on the BASE line coming first. A static initializer that
    /// reads a later non-const static field sees 0, so the MAX would come out as 10.
    /// </summary>
    public static float CUE_SPIN_UNIT_BASE = 5; //旋转力度单元基础数
    /// <summary>
    /// Reassigning a BASE at runtime does not recompute its MAX, yet the helpers read both. For
    /// example, if CUE_SPIN_UNIT_BASE became 6 while CUE_SPIN_UNIT_MAX stayed 15, unit 10 would
    /// give a rate of 16/15 instead of 1.
    /// </summary>
    public static float CUE_SPIN_UNIT_MAX = 10 + CUE_SPIN_UNIT_BASE;
    public static float CUE_AIM_UNIT_BASE = 5; //瞄准线长度单元基础数
    public static float CUE_AIM_UNIT_MAX = 10 + CUE_AIM_UNIT_BASE;

    /// <summary>
    /// Unlike the tuning fields above, these are const. They cannot change at runtime, and they can
    /// serve as switch case labels.
    /// </summary>
    public const int DEFAULT_CUE_ID = 0;                //默认球杆ID
    public const int CUE_FRAGMENT_NUM = 4;              //球杆碎片数

    /// <summary>
    /// STATUS_OK is 1 and STATUS_ERROR is 0, the reverse of RESULT_OK, which is 0. A status must be
    /// checked against its own group, not against the RESULT_ codes.
    /// </summary>
    public static int STATUS_OK = 1; //成功
    public static int STATUS_ERROR = 0;//失败



    /// <summary>
    /// Foul reason codes start at 1, so 0, the default int, is not a reason in this group.
    /// </summary>
    public static int REASON_CUE_BALL = 1;//主球不合法
    public static int REASON_NO_BALL_HITTED = 2;//没有碰撞到球
    public static int REASON_NO_BALL_HIT_BLOCK = 3;//碰撞到球，并且打中边框
    public static int REASON_BREAKOFF = 4;   //开球犯规，白球没有落袋或者没有碰到边框

    /// <summary>
    /// Player tour states run from -2 to 3. The two negative values sit below the playing, win,
    /// lose and waiting block, so state &gt;= 0 selects exactly those last four.
    /// </summary>
    public const int TOUR_PLAYER_STATE_NONE = -2;
    public const int TOUR_PLAYER_STATE_LEAVE = -1;
    public const int TOUR_PLAYE_STATE_PLAYING = 0;         //进行中
    public const int TOUR_PLAYER_STATE_WIN = 1;            //胜利
    public const int TOUR_PLAYER_STATE_LOSE = 2;           //失败
    public const int TOUR_PLAYER_STATE_WAITTING = 3;       //等待

    /// <summary>
    /// Self tour states pair a prepare value and an end value for each turn. Turn n prepares at
    /// 2(n-1) and ends at 2n-1, so turn 2 is 2 then 3, and turn 3 is 4 then 5; -1 means no state.
    /// </summary>
    public const int TOUR_SLEF_STATE_NONE = -1;             //无状态
    public const int TOUR_SELF_STATE_TURN1_PERPARE = 0;     //第一轮准备中
    public const int TOUR_SELF_STATE_TURN1_END = 1;         //第一轮比赛完成
    public const int TOUR_SELF_STATE_TURN2_PERPARE = 2;     //第二轮准备中
    public const int TOUR_SELF_STATE_TURN2_END = 3;         //第二轮比赛完成
    public const int TOUR_SELF_STATE_TURN3_PERPARE = 4;     //第三轮准备中
    public const int TOUR_SELF_STATE_TURN3_END = 5;         //第三轮完成(单淘汰赛中|| 双淘汰赛第一轮积分小于对手)

    /// <summary>
    /// Both status holders are initialised from consts declared further down. This works because
    /// const values exist at compile time. If VERSION_STATE_INVALID were turned into a non-const
    /// static, version_state would read its default 0 instead of 1.
    /// </summary>
    public static int token_state = TOKEN_STATE_VALID;      //token状态
    public static int version_state = VERSION_STATE_INVALID; //版本状态

    /// <summary>
    /// The HELP_ indices are consecutive, from 0 to 4.
    /// </summary>
    public static int HELP_FINEADJUST = 0; //精细瞄准
    public static int HELP_SPIN = 1; //打击杆
    public static int HELP_OPPOSTATE = 2; //对方局数
    public static int HELP_CHAT = 3; //聊天
    public static int HELP_LEAVE = 4; //认输

    /// <summary>
    /// The TYPE_ action codes share one numbering, 1 to 12 and then 20 to 34, with no value
    /// repeated inside the group. TYPE_WORLD and TYPE_REGION further down reuse 1 and 2, so a bare
    /// value does not tell which group it came from.
    /// </summary>
    public const int TYPE_ADJUST_ANGLE = 1;                //调整角度
    public const int TYPE_ADJUST_SPIN = 2;                 //调整旋转
    public const int TYPE_ADJUST_FREEBALL= 3;              //调整自由球
    public const int TYPE_ADJUST_STRENGTH = 4;             //调整杆力
    public const int TYPE_SHOOT = 5;                       //击球
    public const int TYPE_CHAT = 6;        //聊天
    public const int TYPE_ADJUST_SPIN_CLOSE = 7;                 //旋转关闭
    public const int TYPE_ADJUST_FREEBALL_PUT = 8;                 //确定摆放
    public const int TYPE_WINNER_CLAIM = 9;                 //胜利宣言

    public const int TYPE_QUICK_ADJUST_ANGLE = 10;
    public const int TYPE_FINE_ADJUST_ANGLE = 11;
	public const int TYPE_ADJUST_SPIN_SHOW = 12;	//显示打击杆

    public const int TYPE_FREEBALL_SHOW = 20;               //自由球动作
    public const int TYPE_FREEBALL_SELECTED = 21;
    public const int TYPE_FREEBALL_MOVE = 22;
    public const int TYPE_FREEBALL_SELECTED_CANCLE = 23;

    public const int TYPE_SHOWBREAKOFF_ANIMATION = 24;    //播动画
    public const int TYPE_NEWROUND_START = 25;         //开启新一轮
    public const int TYPE_EXCHANGETURN_OK = 26;        //交换回合

	public const int TYPE_ADJUST_ANGLE_3D = 27;			//调整角度
	public const int TYPE_FIND_ADJUST_ANGLE_3D = 28;		//寻找最佳角度

	public const int TYPE_SWITCHVIEW_BTN = 29;

	public const int TYPE_CHANGESTICK = 30;		//切换方向杆
	public const int TYPE_PICKPOCKET_START = 31;		//摸口袋
	public const int TYPE_PICKPOCKET_END = 32;		//摸口袋结束
	public const int TYPE_PUSHOUT = 33;		//推杆
	public const int TYPE_GIVEUPSTROKE = 34;		//认输

    //*************物品ID*****************
    public const int ITEM_TYPE_INVALID = -1;                   //非法物品ID
    /// <summary>
    /// Item ids are not contiguous. Currencies and similar items sit at 0 to 4, goods at 10 to 17,
    /// packs and promotions at 100 and 200 to 202, random cues at 300 to 303, a bet item at 400,
    /// and activity items from 1000 to 2000.
    /// </summary>
    public const int ITEM_TYPE_COIN = 0;                       //金币ID
    public const int ITEM_TYPE_GEM = 1;                        //钻石ID
    public const int ITEM_TYPE_MDEAL = 2;                       //M票ID
    public const int ITEM_TYPE_PLAY_SPIN = 3;                   //spin
    public const int ITEM_TYPE_CUE_FRAG_COIN = 4;               //金幣碎片
    /// <summary>
    /// ITEM_TYPE_PIGGY, declared here with the basic currencies, uses 202, which puts it next to
    /// the promotion ids. RESULT_FAILED in the result group also uses 202.
    /// </summary>
    public const int ITEM_TYPE_PIGGY = 202;                     //小猪银行
    public const int ITEM_TYPE_CUE = 10;                        //球杆ID
    public const int ITEM_TYPE_TABLE = 11;                      //球桌
    public const int ITEM_TYPE_BOX = 12;                        //宝箱
    public const int ITEM_TYPE_FRAGMENT = 13;                   //商城碎片
    public const int ITEM_TYPE_ICON = 14;                       //图标
    public const int ITEM_TYPE_CHAT = 15;                       //聊天包
    public const int ITEM_TYPE_FESTIVAL_SPIN = 16;              //节日活动spin
    public const int ITEM_TYPE_ICON_FRAME = 17;                 //头像框
    public const int ITEM_TYPE_GIF_PACKS = 100;                 //gif大礼包
    public const int ITEM_TYPE_PROMOTION = 200;                 //限时促销
    public const int ITEM_TYPE_CHIP_PROMOTION = 201;            //碎片促销
    public const int ITEM_TYPE_RANDOM_CUE_C = 300;			     //一星随机球杆
    public const int ITEM_TYPE_RANDOM_CUE_B = 301;			     //二星随机球杆
    public const int ITEM_TYPE_RANDOM_CUE_A = 302;			     //三星随机球杆
    public const int ITEM_TYPE_RANDOM_CUE_S = 303;			     //四星星随机球杆

    /// <summary>
    /// These two bound the activity item ids. ITEM_TYPE_HAMPER_COIN, THANKSGIVING_ITEM_TYPE_TURKEY
    /// and CHRISTMAS_ITEM_TYPE_SOCKS all equal MIN (1000), and MIDSUMMER_ITEM_TYPE_COCO equals MAX
    /// (2000). Whether a bound counts as inside depends on the comparison that uses it.
    /// </summary>
    public const int ITEM_TYPE_ACTIVITY_MIN = 1000;
    public const int ITEM_TYPE_ACTIVITY_MAX = 2000;
    public const int ITEM_TYPE_CHMS_HAMPER_BET = 400;           

    //*************操作状态返回值*****************
    public const int RESULT_OK = 0;                                   //请求成功
    /// <summary>
    /// RESULT_OK is the only zero. Codes 1 to 20 are errors, 100 to 102 report a success with an
    /// extra condition, and 202 is a general failure.
    /// </summary>
    public const int RESULT_ERR_COIN_NOT_EH = 1;                      //金币不足
    public const int RESULT_ERR_GEM_NOT_EH = 2;                       //钻石不足
    public const int RESULT_ERR_METRAIL_NOT_EH = 3;                      //M票不足
    public const int RESULT_ERR_OWNED = 4;                      //已拥有
    public const int RESULT_ERR_BAD_DATA = 5;                      //请求数据错误
    public const int RESULT_ERR_USER_NOT_FOUND = 6;                  //用户不存在
    public const int RESULT_ERR_INVALID = 7;                         //请求参数错误
    public const int RESULT_ERR_OTHER = 8;                         //其他错误
    public const int RESULT_ERR_NOT_OWNED = 9;                      //为拥有物品
    public const int RESULT_ERR_FACEBOOK_AUTH_FAILED = 10;           //与FACEBOOK认证失败
    public const int RESULT_ERR_FACEBOOK_LINK_FAILED = 11;           //连接FACEBOOK账户失败
    public const int RESULT_ERR_FACEBOOK_NOT_LINKED = 12;            //未连接FACEBOOK账户
    public const int RESULT_ERR_FACEBOOK_UNLINK_FAILED = 13;         //解绑FACEBOOK账户失败
	public const int RESULT_ERR_FACEBOOK_UNLINK_NOTMATCH = 14;       //解绑FACEBOOK账户时，当前游戏账号的FACEBOOK ID和提交的ID不一致
    public const int RESULTRESULT_ERR_CHARGE_FAILED = 15;            //充值失败
    public const int RESULT_ERR_CONSUMED = 16;            			  //已领取过
	public const int RESULT_ERR_EXIST = 17;						  // 以存在
	public const int RESULT_ERR_SELF_TOP_LIMIT = 18;						// 玩家本人到好友数目上限
	public const int RESULT_ERR_OPPO_TOP_LIMIT = 19;						// 对方好友数目到达上限
	public const int RESULT_ERR_FRIEND_NOT_EXIST = 20;						// 好友关系不存在

    /// <summary>
    /// The 100-range codes are successes, so code that treats every non-zero result as an error
    /// would misread them.
    /// </summary>
    public const int RESULT_OK_INSTEAD = 100;                            //操作成功，但是操作物品被替代
    public const int RESULT_OK_FACEBOOK_ALREADY_LINKED = 101;                //本设备已连接facebook
    public const int RESULT_OK_FACEBOOK_ALREADY_TAKEN = 102;                 //本FACEBOOK账户已在其他设备上连接
    public const int RESULT_FAILED = 202;                         //失败

    //*************操作类型*****************
    public const int OPERATION_BUY_ITME = 0;                   //购买道具
    public const int OPERATION_COMPOSE_CUE = 1;                //合成球杆
    public const int OPERATION_OPEN_BOX = 2;                   //开启宝箱
    public const int OPERATION_GET_REWARD = 3;                 //领取等级奖励
    public const int OPERATION_SPIN = 4;                       //Spin机
    public const int OPERATION_GET_FREE_REWARD = 5;            //领取Facebook奖励
    public const int OPERATION_FACEBOOK_LINK = 6;              //连接Facebook
    public const int OPERATION_FACEBOOK_UNLINK = 7;            //解绑Facebook
    public const int OPERATION_CHARGE = 8;                     //充值

    public const int TASK_TYPE_ACH = 0;                      //成就
    public const int TASK_TYPE_DAILYTASK = 1;                ///试练

    /// <summary>
    /// Ranking types use 1, 2 and 4, with no 3. Values 1 and 2 also belong to TYPE_ADJUST_ANGLE and
    /// TYPE_ADJUST_SPIN, so only the context separates the groups.
    /// </summary>
    public const int TYPE_WORLD = 1;                           ///世界排行榜
    public const int TYPE_REGION = 2;                         //区域排行榜
    public const int TYPE_LEAGUE_LV = 4;                      //联赛等级排行榜

    /// <summary>
    /// These three states are byte, not int. Comparing one with an int widens the byte
    /// automatically, but storing an int into a byte variable needs an explicit cast.
    /// </summary>
    public const byte  DAILYBOUNS_CANNOT_REWARD = 0;               //每日奖励不可领取
    public const byte  DAILYBOUNS_UNREWARD = 1;                    //每日奖励可领取
    public const byte  DAILYBOUNS_REWARDED = 2;                    //每日奖励已领取

    /// <summary>
    /// REWARD_TYPE_ and ID_REWARD_TYPE_ further down are separate groups whose values overlap. For
    /// example, 1 is the Facebook reward here but the free-coin reward there.
    /// </summary>
    public const int REWARD_TYPE_DAILYBOUNS = 0;               //领取每日奖励
    public const int REWARD_TYPE_FACEBOOK = 1;                 //领取FACEBOOK奖励
    public const int REWARD_TYPE_AD = 2;                       //领取VIDEO奖励
    public const int REWARD_TYPE_FREECOIN = 3;                 //领取免费金币
    public const int REWARD_TYPE_FESTIVAL_ACTIVITY = 4;              //领取节日活动

    public const int FIRST_LINK_FACEBOOK_REWARDNUM = 25;            //第一次连接奖励数
    public const int FIRST_LINK_FACEBOOK_REWARDTYPE = 1;             //第一次连接奖励类型

    public const int CUE_INFO_TYPE_CHARGE = 0;           //球杆充能信息
    public const int CUE_INFO_TYPE_PROPERTY = 1;         //球杆属性信息

    public const int CUE_OPERATE_CHARGE = 0;             //充能
    public const int CUE_OPERATE_OPEN_CHARGE = 1;        //打开球杆充能详情
    public const int CUE_OPERATE_CLOSE_CHARGE = 2;        //关闭球杆充能详情

    public const int SLOT_PRICETYPE = 1;                        //老虎机价格类型为钻石
    public const int SLOT_PRICE = 20;                           //老虎机价格

    public const int BUY_TABLE_GIFT_COIN = 5000;                //购买长条桌附带的金币

    public const int TOKEN_STATE_VALID = 0;                //有效token
    public const int TOKEN_STATE_NEW_CHECK = 1;             //新的token
    public const int TOKEN_STATE_NEW = 2;                  //新的token
    public const int TOKEN_STATE_INVALID = 3;              //无效token

    /// <summary>
    /// version_state starts at VERSION_STATE_INVALID (1), not VALID. Any code that reads it before
    /// it is updated sees an invalid version.
    /// </summary>
    public const int VERSION_STATE_VALID = 0;              //有效版本
    public const int VERSION_STATE_INVALID = 1;            //无效版本
    public const int VERSION_STATE_COMPATITABLE = 2;       //兼容版本

    public const int AVATAR_NUM = 8;                        //球员头像数量
    public const int CUE_NUM = 87;                          //球杆数量

    /// <summary>
    /// CUE_SENSITIVE_SCALE scales all three sensitivities once, when the class is initialised. The
    /// results are 0.3, 0.5 and 0.6. Changing it at runtime does not update CUE_SENSITIVE_LOW,
    /// CUE_SENSITIVE_NORMAL or CUE_SENSITIVE_HIGH.
    /// </summary>
    public static float CUE_SENSITIVE_SCALE = 0.5f;
    /// <summary>
    /// These remain public static fields, so code can also assign them directly. GetCueSensitive
    /// returns whatever they hold at the time of the call.
    /// </summary>
    public static float CUE_SENSITIVE_LOW = 0.6f * CUE_SENSITIVE_SCALE;                //灵敏度低
    public static float CUE_SENSITIVE_NORMAL = 1.0f * CUE_SENSITIVE_SCALE;             //灵敏度中
    public static float CUE_SENSITIVE_HIGH = 1.2f * CUE_SENSITIVE_SCALE;               //灵敏度高 

    /// <summary>
    /// Levels 0 to 2 are the only inputs GetCueSensitive maps to these fields. Any other level
    /// takes its default branch.
    /// </summary>
    public const int CUE_SENSITIVE_LEVEL_LOW = 0;                 //球杆灵敏度级别
    public const int CUE_SENSITIVE_LEVEL_NORMAL = 1;               //球杆灵敏度级别
    public const int CUE_SENSITIVE_LEVEL_HIGH = 2;                 //球杆灵敏度级别

    

    public const int RESUME_STATE_BILLING = 0;                    //充值时进入系统界面
    public const int RESUME_STATE_WATCH_VIDEO = 1;                //观看视频时进入系统界面
    public const int RESUME_STATE_OTHER = -1;                     // 其他情况进入系统界面

    /// <summary>
    /// This starts at RESUME_STATE_OTHER (-1). Until something records billing (0) or video (1),
    /// the last resume reads as "other".
    /// </summary>
    public static int last_resumeState = RESUME_STATE_OTHER;       //上一次系统界面

    //************奖励类型定义************
	public const int ID_REWARD_TYPE_FACEBOOK_LINK = 0;			//facebook绑定奖励
	/// <summary>
	/// The ID_REWARD_TYPE_ values run consecutively from 0 to 6.
	/// </summary>
	public const int ID_REWARD_TYPE_FREE_COINS = 1;			//免费金币奖励
	public const int ID_REWARD_TYPE_VIDEO_ADS = 2;			//视屏广告奖励
	public const int ID_REWARD_TYPE_CLIENT_UPGRADE = 3;			//客户端升级奖励
	public const int ID_REWARD_TYPE_PVP_BACK = 4;			//pvp失败回馈
	public const int ID_REWARD_TYPE_SERVER_UPGRADE = 5;			//服务器认级奖励
    public const int ID_REWARD_TYPE_LEVEL_UP = 6;			//等级升级

    /// <summary>
    /// VERSION_UPDATE_BONUS_TYPE starts as ID_REWARD_TYPE_FREE_COINS (1), while LEVEL_UP_BONUS_TYPE
    /// below starts as a literal 0. Both are mutable statics.
    /// </summary>
    public static int VERSION_UPDATE_BONUS_TYPE = ID_REWARD_TYPE_FREE_COINS;        //版本更新金币奖励类型
    public static int VERSION_UPDATE_BONUS_NUM = 3;        //版本更新金币数量

    public static int LEVEL_UP_BONUS_TYPE = 0;              //等级升级金币奖励类型
    public static int LEVEL_UPBONUS_NUM = 100;              //等级升级金币数量

    //---------ad state---------
    public const int AD_PERPARE_VIDEO = 0;                 //视频准备
    public const int AD_GET_VIDEO_FAILED = 1;              //获取视频失败

    //---------game play state---------
    public const int PLAY_GAME_STATE_NONE = 0;             //默认 表示没有正在游戏中
    public const int PLAY_GAME_STATE_PLAYING = 1;          //游戏中                       
    public const int PLAY_GAME_STATE_WIN = 2;              //游戏结束  获胜
    public const int PLAY_GAME_STATE_LOSE = 3;             //游戏结束  失败

    /// <summary>
    /// SELF and OPPO have the same values, 0 and 1, as PLAYER_TYPE_SELF and PLAYER_TYPE_OPPO
    /// further down, so either pair gives the same comparison results.
    /// </summary>
    public const int SELF = 0;                                      //自身
    public const int OPPO = 1;                                      //对方
    public const int OTHER = 2;                                     //其他

    public const int ALLIN_LEASTCOIN = 1000;                        //全押最少金币

    /// <summary>
    /// The single-player and tournament id blocks do not overlap: 0 + 10 stays below 100, 100 + 6
    /// below 200, and 200 + 3 below 300.
    /// </summary>
    public const int TYPE_8BALL_NUM = 10;                          //八球单机难度数
    public const int TYPE_8BALL_START_ID = 0;                      //八球单机 起始Id
    public const int TYPE_9BALL_NUM = 6;                           //九球单机难度数
    public const int TYPE_9BALL_START_ID = 100;                    //九球单机 起始Id

    public const int TYPE_8BALL_TOUR_NUM = 3;                            //八球锦标赛
    public const int TYPE_8BALL_TOUR_START_ID = 200;
    public const int TYPE_9BALL_TOUR_NUM = 3;                          //九球锦标赛
    public const int TYPE_9BALL_TOUR_START_ID = 300;

    /// <summary>
    /// These mode values are a separate numbering from the START_ID blocks above. TYPE_8BALL_1V1
    /// and TYPE_8BALL_START_ID are both 0 but stand for different things.
    /// </summary>
    public const int TYPE_8BALL_1V1 = 0;
    public const int TYPE_8BALL_TOUR = 1;
    public const int TYPE_9BALL_1V1 = 2;
    //===============

    //离开类型
    public const int LEAVE_ME_ALONE = -1;
    /// <summary>
    /// Leave types use 1 to 3 and -1. 0, the default int, is not one of them.
    /// </summary>
    public const int LEAVE_IN_GAME = 1;                             //游戏中离开
    public const int LEAVE_AFTER_GAME = 2;                          //游戏结束后离开
    public const int LEAVE_LOST_CONNECTION = 3;                     //断线离开


    public const int INSTEAD_CUE_ID = 24;                                 //替代球杆的ID,加碎片

    //公告类型
    public const int GLOBAL_NOTICE_NORMAL_TYPE = 0;                       //普通公告
    public const int GLOBAL_NOTICE_FORCE_UPDATE_TYPE = 1;  				//强制更新公告

	public const int COM_REQUEST_TYPE_UPDATE_REGION = 0;                 //可更新的请求类型
	public const int COM_REQUEST_TYPE_UPDATE_ICON_FRAME = 1;                 //可更新的请求类型

    //聊天特殊定义
    public const int DEFAULT_CHAT_PACK_WORDS_ID = 0;              //默认聊天包文字类型
    /// <summary>
    /// Chat pack ids split at this value: per its comment, emoji numbering starts at 10000.
    /// DAILY_EVENT_ID also equals 10000 in its own group.
    /// </summary>
    public const int CHAT_PACK_EMOJI_ID = 10000;                  //聊天包表情编号开始

    //视图类型
    public const int VIEW_STATE_2D = 0;                           //2D桌子
    /// <summary>
    /// VIEW_STATE_2D is 0, so a default-initialised int means the 2D table.
    /// </summary>
    public const int VIEW_STATE_3D = 1;                           //3D桌子

    /// <summary>
    /// HAS_VIDEO_BONUS starts false and is a mutable static that any code may set.
    /// </summary>
    public static bool HAS_VIDEO_BONUS = false;

	//检查更新功能开关状态
	//<summary>
	//检查更新开关 UPDATRE_FEATURE_NONE UPGRADE_FEATURE_TIP UPGRADE_FEATURE_SHOW
	//</summary>
	public const int UPDATRE_FEATURE_NONE = 0;
	/// <summary>
	/// The update-feature levels rise from 0 to 2, so level &gt;= UPGRADE_FEATURE_TIP covers both
	/// tip and show.
	/// </summary>
	public const int UPGRADE_FEATURE_TIP = 1;
	public const int UPGRADE_FEATURE_SHOW = 2;

    //-----------------mail--------------
    public const int HANDLE_MAILS_TYPE_READ = 0;                  //已读
    /// <summary>
    /// Handle values differ from the mail state values below: reading is 0 as an action, but READ
    /// is 1 as a state.
    /// </summary>
    public const int HANDLE_MAILS_TYPE_GET_ATTACHMENT = 1;         //领取附件
    public const int HANDLE_MAILS_TYPE_DELETE = 2;                 //删除

    public const int MAILS_STATE_UNREAD = 0;           //未读状态
    public const int MAILS_STATE_READ = 1;             //已读状态
    public const int MAILS_STATE_DONE = 2;             //附件领取或删除

    public const int MAILS_DELETE_TYPE_AUTO = 0;       //自动删除邮件
    public const int MAILS_DELETE_TYEP_REQUEST = 1;    //请求删除邮件
    public const int MAILS_DELETE_TYPE_SYSTEM = 2;     //系统删除邮件

    public const int MAILS_TYPE_SYSTEM = 0;            //系统邮件
    public const int MAILS_TYPE_GIFT = 1;              //赠送邮件

    /// <summary>
    /// Mail templates are numbered consecutively from 0 to 7.
    /// </summary>
    public const int MAILS_TEMPLET_SYSTEM_REWARD = 0;          //系统奖励邮件模板
    public const int MAILS_TEMPLET_UPGRADE_CLIENT_REWARD = 1;  //内测邮件模板
    public const int MAILS_TEMPLET_INTERRUPT_COMPENSATE = 2;   //系统中断补偿
    public const int MAILS_TEMPLET_UPDATE_INFO = 3;            //更新公告
    public const int MAILS_TEMPLET_SPEC_PLAYER_COMPENSATE = 4; //个人补偿
    public const int MAILS_TEMPLET_FRIENDS_GIFT = 5;           //赠送好友
    public const int MAILS_TEMPLET_BUG_FIXING = 6;            //bug修复
    public const int MAILS_TEMPLET_NEW_ACTIVITY = 7;           //新活动

    //-------------friend-----------
    public const int GAME_STATE_NONE = -1;                    //无状态
    public const int GAME_STATE_ONLINE = 0;                    //在线
    public const int GAME_STATE_OFFLINE = 1;                   //离线
    public const int GAME_STATE_INGAME = 2;                    //游戏中

    /// <summary>
    /// The result codes RESULT_ERR_SELF_TOP_LIMIT and RESULT_ERR_OPPO_TOP_LIMIT are described as
    /// reports of a friend count at its upper limit.
    /// </summary>
    public const int MAX_FRIEND_NUM = 100;                     //好友最大数量
    public const int MAX_CHAT_MESSAGE_NUM = 30;               // 每条聊天记录最大数量

    /// <summary>
    /// FRIENDS_TYPE_ and USER_TYPE_ agree on 1 for Facebook and 2 for Google Play. 0, however, is a
    /// game friend in one group and a temporary account in the other.
    /// </summary>
    public const int FRIENDS_TYPE_GAME = 0;            //游戏好友
    public const int FRIENDS_TYPE_FACEBOOK = 1;        //facebook好友
    public const int FRIENDS_TYPE_GOOGLEPLAY = 2;      //google好友

    public const int USER_TYPE_TEMP = 0;            //临时账户
    public const int USER_TYPE_FACEBOOK = 1;        //facebook账户
    public const int USER_TYPE_GOOGLEPLAY = 2;      //google账户

    public const int HANDLE_FRIEND_TYPE_ADD = 0;        //添加好友
    public const int HANDLE_FRIEND_TYPE_DELETE = 1;     //删除好友
    public const int HANDLE_FRIEND_TYPE_SEND_GIFT = 2;  //赠送礼物


    public const int UPDATE_FRIEND_INFO_TYPE_ALIAS = 0;         //修改好友昵称

    public const int HANDLE_FRIEND_ADD_REQUESTS_TYPE_ACCPET = 0;       //同意添加请求
    public const int HANDLE_FRIEND_ADD_REQUESTS_TYPE_REFUSE = 1;       //拒绝添加请求
    public const int HANDLE_FRIEND_ADD_REQUESTS_TYPE_DELETE = 2;       //删除添加请求

    //好友匹配状态
    public const int FRIEND_MATCH_STATE_NONE = 0;          //未请求对战
    /// <summary>
    /// Match state 0 (none) is the default int, and the values climb from requesting to agreed.
    /// </summary>
    public const int FRIEND_MATCH_STATE_REQUESTING = 1;    //正在请求对战
    public const int FRIEND_MATCH_STATE_AGREE = 2;         //对方同意对战

    //匹配对战结果原因
    public const int FRIEND_MATCH_RESULT_OK = 0;               //正常匹配结果
    /// <summary>
    /// Any match result other than 0 means no match, and OTHER (5) is the catch-all.
    /// </summary>
    public const int FRIEND_MATCH_RESULT_REFUSE = 1;           //对方拒绝匹配
    public const int FRIEND_MATCH_RESULT_CANCLE = 2;           //对方取消匹配
    public const int FRIEND_MATCH_RESULT_VERSION_ERROR = 3;    //对方版本不一致，不能参与匹配
    public const int FRIEND_MATCH_RESULT_OFFLINE = 4;          //对方不在线
    public const int FRIEND_MATCH_RESULT_OTHER = 5;            //具体原因未知

    //对象身份
    public const int PLAYER_TYPE_SELF = 0;         //自身
    public const int PLAYER_TYPE_OPPO = 1;         //对方

    //好友搜索类型
    public const int SEARCH_TYPE_ID = 0;          //通过ID搜索类型
    public const int SEARCH_TYPE_NAME = 1;        //通过名字搜索类型

    //条件表达式类型
    public const int EXPRESSION_TYPE_EQUAL = 0;  //=类型
    /// <summary>
    /// BETWEEN (3) describes a range and so implies two bounds, where the other three compare
    /// against a single value.
    /// </summary>
    public const int EXPRESSION_TYPE_GREAT = 1;  //>类型
    public const int EXPRESSION_TYPE_LESS = 2;   //<类型
    public const int EXPRESSION_TYPE_BETWEEN = 3;  //是否在中间类型

    //节日活动编号
    public const int FESTIVAL_ACTIVITY_ID_SPIN = 0;  //Spin 

    //转盘游戏类型
    public const int SPIN_TYPE_FREE = 1;             //免费转盘
    /// <summary>
    /// Spin types start at 1, while FESTIVAL_ACTIVITY_ID_SPIN is 0 in its own group, so the two
    /// numberings do not line up.
    /// </summary>
    public const int SPIN_TYPE_PAY = 2;              //付费转盘
    public const int SPIN_TYPE_FESTIVAL = 3;         //节日活动转盘

	//----------------日常活动-----------------
	public const int DAILY_EVENT_ID = 10000;				//非任务要考虑每天刷新的添加

	/// <summary>
	/// Festival activity ids run from 0 to 3 and form a group separate from DAILY_EVENT_ID (10000),
	/// the same number that ends the _10000 keys below.
	/// </summary>
	public const int ACTIVITY_ID_FESTIVIAL_HALLOWEEN_0 = 0;      //Halloween活动 ID
	public const int ACTIVITY_ID_FESTIVIAL_THANKSGIVING_0 = 1;      //感恩活动 ID
	public const int ACTIVITY_ID_FESTIVIAL_CHRISTMAS_0 = 2;      //Christmas活动 ID
	public const int ACTIVITY_ID_FESTIVIAL_SUMMER_0 = 3;      //Summer活动 ID

	
	public const int ACTIVITY_CONTENT_TYPE_TASK = 0;          //活动内容类型 --任务
	public const int ACTIVITY_CONTENT_TYPE_PURCHASE = 1;      //活动内容类型 --购买
	public const int ACTIVITY_CONTENT_TYPE_EVENT = 2;		   //活动内容类型 --自定义事件


	public const int ACTIVITY_REFRESH_TYPE_GLOBAL = 0;          //活动刷新类型 --boss 直接给你重置
	public const int ACTIVITY_REFRESH_TYPE_LOCAL = 1;			 //活动刷新类型 --你自己刷新，区别于登录重置

	//活动请求类型
	public const int HANDLE_ACTIVITY_CONTENT_CHECK_PROGRESS = 0;          //活动请求类型 --查看任务进度
	public const int HANDLE_ACTIVITY_CONTENT_GET_REWARD = 1;      //活动请求类型 --领取奖励
	public const int HANDLE_ACTIVITY_CONTENT_REFRESH = 2;			   //活动请求类型 --刷新任务

	//兑换类型
	public const int EXCHANGE_REPEAT_TYPE_FALSE = 0; // 不重复类型
	public const int EXCHANGE_REPEAT_TYPE_TRUE = 1; //重复类型

	//消耗类型
	public const int EXCHANGE_COST_TYPE_FALSE = 0; //不消耗类型
	public const int EXCHANGE_COST_TYPE_TRUE = 1; //消耗类型

	//日常任务
	//******8BALL日常活动*******
	public const  string ACT_VN_PLAY_8BALL_0_1 = "ACT_VN_PLAY_8BALL_0_1";              
	/// <summary>
	/// Each key's string equals its own identifier, and the string is what any comparison or lookup
	/// sees. Renaming the C# name leaves the key unchanged, but editing the string changes it.
	/// </summary>
	public const  string ACT_VN_PLAY_9BALL_0_1 = "ACT_VN_PLAY_9BALL_0_1";              
	public const  string ACT_VN_PLAY_8BALLTOUR_0_1 = "ACT_VN_PLAY_8BALLTOUR_0_1";        
	public const  string ACT_VN_PLAY_FREESPIN_0_1 = "ACT_VN_PLAY_FREESPIN_0_1";        
	public const  string ACT_VN_PLAY_PAIDSPIN_0_1 = "ACT_VN_PLAY_PAIDSPIN_0_1";        
	public const  string ACT_VN_PLAY_WITHFRIENDS_0_1 = "ACT_VN_PLAY_WITHFRIENDS_0_1";    
	public const  string ACT_VN_SEND_GIFTS_0_1 = "ACT_VN_SEND_GIFTS_0_1";            
	public const  string ACT_VN_WATCH_VIDEOS_0_1 = "ACT_VN_WATCH_VIDEOS_0_1";           
	public const  string ACT_VN_COMBO_SHOT_0_1 = "ACT_VN_COMBO_SHOT_0_1";             
	public const  string ACT_VN_N_INONE_0_1 = "ACT_VN_N_INONE_0_1";                 
	public const  string ACT_VN_BANK_SHOT_0_1 = "ACT_VN_BANK_SHOT_0_1";               
	public const  string ACT_VN_COMBINATION_SHOT_0_1 = "ACT_VN_COMBINATION_SHOT_0_1";     
	public const  string ACT_VN_POT_BALLS_0_1 = "ACT_VN_POT_BALLS_0_1";               
	/// <summary>
	/// Purchase keys run from ID0 to ID11, twelve per set, and the same twelve appear in each of
	/// the three suffixed sets.
	/// </summary>
	public const  string ACT_VN_PURCHASE_ID0_0_1 = "ACT_VN_PURCHASE_ID0_0_1";          
	public const  string ACT_VN_PURCHASE_ID1_0_1 = "ACT_VN_PURCHASE_ID1_0_1";          
	public const  string ACT_VN_PURCHASE_ID2_0_1 = "ACT_VN_PURCHASE_ID2_0_1";          
	public const  string ACT_VN_PURCHASE_ID3_0_1 = "ACT_VN_PURCHASE_ID3_0_1";          
	public const  string ACT_VN_PURCHASE_ID4_0_1 = "ACT_VN_PURCHASE_ID4_0_1";          
	public const  string ACT_VN_PURCHASE_ID5_0_1 = "ACT_VN_PURCHASE_ID5_0_1";          
	public const  string ACT_VN_PURCHASE_ID6_0_1 = "ACT_VN_PURCHASE_ID6_0_1";          
	public const  string ACT_VN_PURCHASE_ID7_0_1 = "ACT_VN_PURCHASE_ID7_0_1";          
	public const  string ACT_VN_PURCHASE_ID8_0_1 = "ACT_VN_PURCHASE_ID8_0_1";          
	public const  string ACT_VN_PURCHASE_ID9_0_1 = "ACT_VN_PURCHASE_ID9_0_1";          
	public const  string ACT_VN_PURCHASE_ID10_0_1 = "ACT_VN_PURCHASE_ID10_0_1";         
	public const  string ACT_VN_PURCHASE_ID11_0_1 = "ACT_VN_PURCHASE_ID11_0_1";         


	//***********GBMAN日常活动***********
	public const  string ACT_VN_PLAY_8BALL_0_2 = "ACT_VN_PLAY_8BALL_0_2";             
	/// <summary>
	/// This set repeats every key of the _0_1 set with the suffix _0_2. It adds seven daily-login
	/// keys and four GBMAN keys.
	/// </summary>
	public const  string ACT_VN_PLAY_9BALL_0_2 = "ACT_VN_PLAY_9BALL_0_2";             
	public const  string ACT_VN_PLAY_8BALLTOUR_0_2 = "ACT_VN_PLAY_8BALLTOUR_0_2";       
	public const  string ACT_VN_PLAY_FREESPIN_0_2 = "ACT_VN_PLAY_FREESPIN_0_2";       
	public const  string ACT_VN_PLAY_PAIDSPIN_0_2 = "ACT_VN_PLAY_PAIDSPIN_0_2";       
	public const  string ACT_VN_PLAY_WITHFRIENDS_0_2 = "ACT_VN_PLAY_WITHFRIENDS_0_2";   
	public const  string ACT_VN_SEND_GIFTS_0_2 = "ACT_VN_SEND_GIFTS_0_2";           
	public const  string ACT_VN_WATCH_VIDEOS_0_2 = "ACT_VN_WATCH_VIDEOS_0_2";          
	public const  string ACT_VN_COMBO_SHOT_0_2 = "ACT_VN_COMBO_SHOT_0_2";            
	public const  string ACT_VN_N_INONE_0_2 = "ACT_VN_N_INONE_0_2";                
	public const  string ACT_VN_BANK_SHOT_0_2 = "ACT_VN_BANK_SHOT_0_2";              
	public const  string ACT_VN_COMBINATION_SHOT_0_2 = "ACT_VN_COMBINATION_SHOT_0_2";    
	public const  string ACT_VN_POT_BALLS_0_2 = "ACT_VN_POT_BALLS_0_2";              
    /// <summary>
    /// Daily-login keys run from 0 to 6, seven in all, with the index placed before the _2 suffix.
    /// </summary>
    public const  string ACT_VN_DAILY_LOGIN_0_2 = "ACT_VN_DAILY_LOGIN_0_2";     
    public const  string ACT_VN_DAILY_LOGIN_1_2 = "ACT_VN_DAILY_LOGIN_1_2";     
    public const  string ACT_VN_DAILY_LOGIN_2_2 = "ACT_VN_DAILY_LOGIN_2_2";     
    public const  string ACT_VN_DAILY_LOGIN_3_2 = "ACT_VN_DAILY_LOGIN_3_2";     
    public const  string ACT_VN_DAILY_LOGIN_4_2 = "ACT_VN_DAILY_LOGIN_4_2";     
    public const  string ACT_VN_DAILY_LOGIN_5_2 = "ACT_VN_DAILY_LOGIN_5_2";     
    public const  string ACT_VN_DAILY_LOGIN_6_2 = "ACT_VN_DAILY_LOGIN_6_2";      
	public const  string ACT_VN_PURCHASE_ID0_0_2 = "ACT_VN_PURCHASE_ID0_0_2";         
	public const  string ACT_VN_PURCHASE_ID1_0_2 = "ACT_VN_PURCHASE_ID1_0_2";         
	public const  string ACT_VN_PURCHASE_ID2_0_2 = "ACT_VN_PURCHASE_ID2_0_2";         
	public const  string ACT_VN_PURCHASE_ID3_0_2 = "ACT_VN_PURCHASE_ID3_0_2";         
	public const  string ACT_VN_PURCHASE_ID4_0_2 = "ACT_VN_PURCHASE_ID4_0_2";         
	public const  string ACT_VN_PURCHASE_ID5_0_2 = "ACT_VN_PURCHASE_ID5_0_2";         
	public const  string ACT_VN_PURCHASE_ID6_0_2 = "ACT_VN_PURCHASE_ID6_0_2";         
	public const  string ACT_VN_PURCHASE_ID7_0_2 = "ACT_VN_PURCHASE_ID7_0_2";         
	public const  string ACT_VN_PURCHASE_ID8_0_2 = "ACT_VN_PURCHASE_ID8_0_2";         
	public const  string ACT_VN_PURCHASE_ID9_0_2 = "ACT_VN_PURCHASE_ID9_0_2";         
	public const  string ACT_VN_PURCHASE_ID10_0_2 = "ACT_VN_PURCHASE_ID10_0_2";        
	public const  string ACT_VN_PURCHASE_ID11_0_2 = "ACT_VN_PURCHASE_ID11_0_2";        

	public const  string ACT_VN_PLAY_8BALL_GBMAN_0_2 = "ACT_VN_PLAY_8BALL_GBMAN_0_2"; 
	public const  string ACT_VN_PLAY_9BALL_GBMAN_0_2 = "ACT_VN_PLAY_9BALL_GBMAN_0_2"; 
	public const  string ACT_VN_PLAY_8BALLTOUR_GBMAN_0_2 = "ACT_VN_PLAY_8BALLTOUR_GBMAN_0_2";
	public const  string ACT_VN_POT_BALLS_GBMAN_0_2 = "ACT_VN_POT_BALLS_GBMAN_0_2";

	

	/// <summary>
	/// The COM_ and DAILY_ keys share the _0_10000 suffix. In the DAILY_ keys, the number inside
	/// the name, such as POT_BALL100, is part of the key string and not a separate value.
	/// </summary>
	public const string COM_ACT_VN_POT_BALL_0_10000 = "COM_ACT_VN_POT_BALL_0_10000";		
	public const string COM_ACT_VN_COMBO_0_10000 = "COM_ACT_VN_COMBO_0_10000";			
	public const string COM_ACT_VN_N_IN_ONE_0_10000 = "COM_ACT_VN_N_IN_ONE_0_10000";		
	public const string COM_ACT_VN_COMBINATION_SHOT_0_10000 = "COM_ACT_VN_COMBINATION_SHOT_0_10000"; 
	public const string COM_ACT_VN_BANK_SHOT_0_10000 = "COM_ACT_VN_BANK_SHOT_0_10000";		

	public const string DAILY_ACT_VN_POT_BALL100_0_10000 = "DAILY_ACT_VN_POT_BALL100_0_10000";	
	public const string DAILY_ACT_VN_COMBO10_0_10000 = "DAILY_ACT_VN_COMBO10_0_10000";		
	public const string DAILY_ACT_VN_BANKSHOT5_0_10000 = "DAILY_ACT_VN_BANKSHOT5_0_10000";	
	public const string DAILY_ACT_VN_NINONE5_0_10000 = "DAILY_ACT_VN_NINONE5_0_10000";	
	public const string DAILY_ACT_VN_COMBINATIONSHOT5_0_10000 = "DAILY_ACT_VN_COMBINATIONSHOT5_0_10000";

	//*********Summer日常活动************
	public const  string ACT_VN_PLAY_8BALL_0_3 = "ACT_VN_PLAY_8BALL_0_3";             
	/// <summary>
	/// The _0_3 set has the same play and purchase keys as the _0_1 set, without the daily-login or
	/// GBMAN additions.
	/// </summary>
	public const  string ACT_VN_PLAY_9BALL_0_3 = "ACT_VN_PLAY_9BALL_0_3";             
	public const  string ACT_VN_PLAY_8BALLTOUR_0_3 = "ACT_VN_PLAY_8BALLTOUR_0_3";       
	public const  string ACT_VN_PLAY_FREESPIN_0_3 = "ACT_VN_PLAY_FREESPIN_0_3";       
	public const  string ACT_VN_PLAY_PAIDSPIN_0_3 = "ACT_VN_PLAY_PAIDSPIN_0_3";       
	public const  string ACT_VN_PLAY_WITHFRIENDS_0_3 = "ACT_VN_PLAY_WITHFRIENDS_0_3";   
	public const  string ACT_VN_SEND_GIFTS_0_3 = "ACT_VN_SEND_GIFTS_0_3";           
	public const  string ACT_VN_WATCH_VIDEOS_0_3 = "ACT_VN_WATCH_VIDEOS_0_3";          
	public const  string ACT_VN_COMBO_SHOT_0_3 = "ACT_VN_COMBO_SHOT_0_3";            
	public const  string ACT_VN_N_INONE_0_3 = "ACT_VN_N_INONE_0_3";                
	public const  string ACT_VN_BANK_SHOT_0_3 = "ACT_VN_BANK_SHOT_0_3";              
	public const  string ACT_VN_COMBINATION_SHOT_0_3 = "ACT_VN_COMBINATION_SHOT_0_3";    
	public const  string ACT_VN_POT_BALLS_0_3 = "ACT_VN_POT_BALLS_0_3";              
	public const  string ACT_VN_PURCHASE_ID0_0_3 = "ACT_VN_PURCHASE_ID0_0_3";         
	public const  string ACT_VN_PURCHASE_ID1_0_3 = "ACT_VN_PURCHASE_ID1_0_3";         
	public const  string ACT_VN_PURCHASE_ID2_0_3 = "ACT_VN_PURCHASE_ID2_0_3";         
	public const  string ACT_VN_PURCHASE_ID3_0_3 = "ACT_VN_PURCHASE_ID3_0_3";         
	public const  string ACT_VN_PURCHASE_ID4_0_3 = "ACT_VN_PURCHASE_ID4_0_3";         
	public const  string ACT_VN_PURCHASE_ID5_0_3 = "ACT_VN_PURCHASE_ID5_0_3";         
	public const  string ACT_VN_PURCHASE_ID6_0_3 = "ACT_VN_PURCHASE_ID6_0_3";         
	public const  string ACT_VN_PURCHASE_ID7_0_3 = "ACT_VN_PURCHASE_ID7_0_3";         
	public const  string ACT_VN_PURCHASE_ID8_0_3 = "ACT_VN_PURCHASE_ID8_0_3";         
	public const  string ACT_VN_PURCHASE_ID9_0_3 = "ACT_VN_PURCHASE_ID9_0_3";         
	public const  string ACT_VN_PURCHASE_ID10_0_3 = "ACT_VN_PURCHASE_ID10_0_3";        
	public const  string ACT_VN_PURCHASE_ID11_0_3 = "ACT_VN_PURCHASE_ID11_0_3";    

	//***************聊天**********

	public const int MESSAGE_TYPE_RESPOSNE_REQEUST = 0;         //公屏聊天--请求响应类型
	public const int MESSAGE_TYPE_SERVER_PUSH = 1;              //公屏聊天--提示信息类型
    public const int MAX_WATCH_VIDEO_TIEMS_PRE_DAY = 50;        //观看视屏广告获取奖励上限


    //-----------活动：金箱子--------------
    public const int HANDLE_HAMPER_TYPE_OPEN = 0;              //请求类型--打开
    public const int HANDLE_HAMPER_TYPE_REFRESH = 1;           //请求类型--刷新
    public const int HANDLE_HAMPER_TYPE_DROP = 2;              //请求类型--领取失败返回

    /// <summary>
    /// The HANDLE_HAMPER_TYPE_ and GET_HAMPER_TYPE_ groups are separate. 0 means open in both, but
    /// 1 is refresh in one and sync in the other.
    /// </summary>
    public const int GET_HAMPER_TYPE_OPEN_BOX = 0;                 //获取箱子--请求打开
    public const int GET_HAMPER_TYPE_SYNC = 1;                     //获取箱子--活动同步

    /// <summary>
    /// This shares 1000 with the Thanksgiving and Christmas item types below, so the value alone
    /// does not identify the item outside its activity.
    /// </summary>
    public const int ITEM_TYPE_HAMPER_COIN = 1000;                 //活动金箱子 -钻石类型

    //-----------活动：感恩节-----------
    public const int THANKSGIVING_ITEM_TYPE_TURKEY = 1000;             //火鸡类型

    //-----------活动：圣诞节-----------
    public const int CHRISTMAS_ITEM_TYPE_SOCKS = 1000;                 //袜子类型
    /// <summary>
    /// Christmas item types run from 1000 to 1003, all within ITEM_TYPE_ACTIVITY_MIN and
    /// ITEM_TYPE_ACTIVITY_MAX.
    /// </summary>
    public const int CHRISTMAS_ITEM_TYPE_GB_MAN = 1001;                //公牛玩偶类型
    public const int CHRISTMAS_ITEM_TYPE_BOX = 1002;                   //礼品盒类型
    public const int CHRISTMAS_ITEM_TYPE_ALPHABET = 1003;              //字母类型

    /// <summary>
    /// The letter indices 0 to 9 are each used once, so an array of ten entries can be indexed by
    /// them directly.
    /// </summary>
    public const int ALPHABET_C = 0;                                   //C字母
    public const int ALPHABET_H = 1;
    public const int ALPHABET_R = 2;
    public const int ALPHABET_I = 3;
    public const int ALPHABET_S = 4;
    public const int ALPHABET_T = 5;
    public const int ALPHABET_M = 6;
    public const int ALPHABET_A = 7;
    public const int ALPHABET_E = 8;
    public const int ALPHABET_Y = 9;


	//--------------仲夏---------------
	public const int MIDSUMMER_ITEM_TYPE_COCO = 2000;                 //椰子掉落类型
	//---------------------------------

    public const string ACT_TN_OPEN_HAMPERBOX_0_2 					= "ACT_TN_OPEN_HAMPERBOX_0_2";
	/// <summary>
	/// These keys follow the same value-equals-name pattern as the ACT_VN keys. Only the last one
	/// uses the _10000 suffix.
	/// </summary>
	public const string ACT_TN_OPEN_LETTERBOX_0_2 				= "ACT_TN_OPEN_LETTERBOX_0_2";
	public const string ACT_TN_OPEN_HAMPERBOX_0_10000 				= "ACT_TN_OPEN_HAMPERBOX_0_10000";		//活动：小猪金箱子

    //IP是否有效
    public static bool IsIPValid(string ip)
    {
        // String == compares ordinally and is case-sensitive, so only an empty string or an exact
        // match with the current INVALID_IP returns false. A null ip returns true, because null is
        // unequal to both values.
        return ip != string.Empty && ip != INVALID_IP;
    }

    //杆力所在区间 1-3
    public static int GetStrenthRangeId(float strength)
    {
        // With MAX_STRENGTH at 12000, the first cut is 4000. A strength of 3999, or any negative
        // strength, returns 1; exactly 4000 goes on to the next test.
        if (strength < MAX_STRENGTH / 3f)
            return 1;
        // The second cut is 24000 / 3 = 8000. Anything at or above it falls through to 3,
        // including strengths above MAX_STRENGTH and NaN, since every comparison with NaN is
        // false.
        if (strength < 2f * MAX_STRENGTH / 3f)
            return 2;
        return 3;
    }

    //根据球杆杆力单元计算击球力度
    public static float GetCueForce(float forceUnit, float strengthUnit)
    {
        // Unit 10 gives 14/14 = 1, and unit 0 gives 4/14 ≈ 0.286. A unit above 10 gives a rate
        // above 1, and forceUnit is used as passed, with no clamping.
        float rate = (forceUnit + CUE_STRENGTH_UNIT_BASE) / CUE_STRENTH_UNIT_MAX;
        float maxForce = MAX_STRENGTH * rate;
        // strengthUnit scales the cue's ceiling linearly. Unit 10 with 0.5 gives 12000 × 0.5 =
        // 6000; unit 0 with 0.5 gives 12000 × 4/14 × 0.5 ≈ 1714.
        return maxForce * strengthUnit;
    }

    //根据球杆旋转单元计算旋转力度
    public static float GetCueSpin(float spinUnit, float sp)
    {
        // This has the same shape as GetCueForce, using the spin BASE and MAX: unit 4 gives 9/15 =
        // 0.6, and unit 0 gives 1/3.
        float rate = (spinUnit + CUE_SPIN_UNIT_BASE) / CUE_SPIN_UNIT_MAX;
        float maxSpin = MAX_SPIN * rate;
        // With MAX_SPIN at 1, the result is sp × rate: sp 0.5 with unit 4 gives 0.3, and unit 10
        // returns sp unchanged.
        return sp * maxSpin;
    }

    //根据球杆瞄准单元计算瞄准线长度
    public static float GetCueAimLength(float aimUnit)
    {
        // Unit 0 gives 5/15, unit 4 gives 9/15 and unit 10 gives 15/15 = 1.
        float rate = (aimUnit + CUE_AIM_UNIT_BASE) / CUE_AIM_UNIT_MAX;
        float aimLength = MAX_AIM_LENGTH * rate;
        // Scaling by MAX_AIM_LENGTH (6), unit 0 gives 2, unit 4 gives 3.6 and unit 10 gives 6.
        return aimLength;
    }

    //是否为充值购买物品
    public static bool IsPurchaseItem(int type)
    {
        // Seven item types return true: coin, gem, gift packs, both promotions, festival spin and
        // piggy. M tickets, cues, tables, boxes, random cues and activity items all return false.
        return type == ITEM_TYPE_COIN || type == ITEM_TYPE_GEM || type == ITEM_TYPE_GIF_PACKS
            || type == ITEM_TYPE_PROMOTION || type == ITEM_TYPE_CHIP_PROMOTION
            || type == ITEM_TYPE_FESTIVAL_SPIN || type == ITEM_TYPE_PIGGY;
    }

    //根据级别获取球杆灵敏度
    public static float GetCueSensitive(int level)
    {
        // Each level maps to the current value of its static field, so a reassigned
        // CUE_SENSITIVE_LOW, NORMAL or HIGH is picked up on the next call. The case labels compile
        // only because the LEVEL values are const.
        switch (level)
        {
            case CUE_SENSITIVE_LEVEL_LOW:
                return CUE_SENSITIVE_LOW;
            case CUE_SENSITIVE_LEVEL_NORMAL:
                return CUE_SENSITIVE_NORMAL;
            case CUE_SENSITIVE_LEVEL_HIGH:
                return CUE_SENSITIVE_HIGH;
            default:
                // Any other level gets 1f. This is larger than every defined level, which range
                // from 0.3 to 0.6 with CUE_SENSITIVE_SCALE at 0.5.
                return 1f;
        }
    }

}
