/*
 * Converts between Unix millisecond timestamps and time values: it gives the current time as
 * milliseconds since the UTC epoch, and turns a timestamp into a local DateTime or into local date
 * text.
 */
using System;

public class MyTimeUtil
{
    static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    //当前时间戳（毫秒）
    public static long CurrentTimeMillis()
    {
        // The cast drops any fractional milliseconds.
        return (long)(DateTime.UtcNow - epoch).TotalMilliseconds;
    }

    //毫秒时间戳 -> 本地时间
    public static DateTime GetLocalDataTime(long milliseconds)
    {
        return epoch.AddMilliseconds(milliseconds).ToLocalTime();
    }

    //毫秒时间戳 -> 本地时间文本
    public static string GetLocalTime(long milliseconds)
    {
        return GetLocalDataTime(milliseconds).ToString("yyyy-MM-dd HH:mm:ss");
    }

    //毫秒时间戳 -> 本地日期文本
    public static string GetLocalTimeSimple(long milliseconds)
    {
        return GetLocalDataTime(milliseconds).ToString("yyyy-MM-dd");
    }

    public static bool IsSameDay(DateTime a, DateTime b)
    {
        // Compares only the date parts of the values as given, with no time-zone conversion.
        return a.Date == b.Date;
    }
}
