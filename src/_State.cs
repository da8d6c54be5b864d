/// <summary>
/// Only NONE is explicit. Adding a member before RUNNING would shift the later values.
/// </summary>
public enum _State
{
    /// <summary>
    /// -1:不使用
    /// </summary>
    NONE = -1,
    /// <summary>
    /// 0:SUCESS
    /// </summary>
    SUCCESS,
    /// <summary>
    /// 1:FAILED
    /// </summary>
    FAILED,
    /// <summary>
    /// 2:RUNNING
    /// </summary>
    RUNNING

}
