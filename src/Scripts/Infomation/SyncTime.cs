using System;

// Server time: Sync(curTime) takes the server's clock (seconds since 1970, UTC) and keeps its offset
// from the local clock; the getters give the server's "now" and the time left until a server time.
public static class SyncTime
{
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    private static long s_Offset;

    public static void Sync(long curTime)
    {
        s_Offset = curTime - LocalSeconds();
    }

    private static long LocalSeconds()
    {
        return (long)(DateTime.UtcNow - Epoch).TotalSeconds;
    }

    public static long GetSystemTimeLong()
    {
        return LocalSeconds() + s_Offset;
    }

    //服务器当前时间 (UTC)
    public static DateTime GetSystemTime()
    {
        return UtcNow;
    }

    public static DateTime UtcNow
    {
        get { return DateTime.UtcNow.AddSeconds(s_Offset); }
    }

    public static DateTime Now
    {
        get { return UtcNow.ToLocalTime(); }
    }

    //距离服务器时间 _Time (秒) 还剩多久, 已过去则为负
    public static TimeSpan GetLeftTime(long _Time)
    {
        return TimeSpan.FromSeconds(_Time - GetSystemTimeLong());
    }

    //距离今天 _Hour 点还剩多久
    public static TimeSpan GetNowDayLeftTime(int _Hour)
    {
        DateTime now = GetSystemTime();
        return now.Date.AddHours(_Hour) - now;
    }

    //距离明天 _Hour 点还剩多久
    public static TimeSpan GetHopeNextLeftTime(int _Hour)
    {
        DateTime now = GetSystemTime();
        return now.Date.AddDays(1).AddHours(_Hour) - now;
    }
}
