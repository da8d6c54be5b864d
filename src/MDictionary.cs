/// <summary>
/// No values are explicit, so tutorial is 0, replay 1 and pvp 2.
/// </summary>
public enum ScenePlayType
{
    tutorial,   //教学
    replay,     //回放
    pvp,        //对战
}
/// <summary>
/// 玩家类型
/// </summary>
public enum PlayerMode
{
    stricker = 0,   //击球手
    observer = 1,   //观察者
    replayer = 2    //回放者
}

public enum TutorialStep
{
    tutorial_none = 0,    //未引导
    tutorial_strick = 1,  //引导击球
    tutorial_match = 2,   //引导比赛
    tutorial_open_box = 3 //引导开宝箱
}

public enum MoreActivityTipType
{
    SevenHoleReward = 0,
}
