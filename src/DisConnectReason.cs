/// <summary>
/// 断开原因
/// </summary>
public enum DisConnectReason
{
    NONE = 0,          //初始状态
    SERVER_UNREACHABLE, //服务器主动挂掉了
    /// <summary>
    /// No values are explicit, so SERVER_UNREACHABLE is 1 and BAD_NET is 2.
    /// </summary>
    BAD_NET
}
