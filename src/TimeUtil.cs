/*
 * Passes the current time in milliseconds straight from MyTimeUtil.
 */
using System;

public class TimeUtil
{
    //当前时间戳（毫秒）
    public static long CurrentTimeMills()
    {
        return MyTimeUtil.CurrentTimeMillis();
    }
}
