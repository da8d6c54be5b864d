/// <summary>
/// 网络状态
/// </summary>
public enum NetQualityState
{
    /// <summary>
    /// Values rise with quality, from WORST 1 to BEST 4.
    /// </summary>
    NONE = 0,
    WORST,  //差
    BAD,    
    GOOD,   //良好
    BEST,   //流畅
}
