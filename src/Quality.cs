/// <summary>
/// 画面品质枚举
/// </summary>
public enum Quality
{
    /// <summary>
    /// Worst is 0 and values rise with quality, so levels compare numerically.
    /// </summary>
    Worst,
    Low = 100,
    Medium = 200,
    High = 300
}
