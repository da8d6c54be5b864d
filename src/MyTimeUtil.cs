using System;

public class MyTimeUtil
{
    static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    //毫秒时间戳 -> 本地时间文本
    public static string GetLocalTime(long milliseconds)
    {
        return epoch.AddMilliseconds(milliseconds).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
    }
}
