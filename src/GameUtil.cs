/// <summary>
/// Small helpers shared by the screens.
/// </summary>
public static class GameUtil
{
    /// <summary>Seconds as "h:mm:ss"; below zero reads as 0:00:00.</summary>
    public static string GetTimeString(double seconds)
    {
        long s = seconds > 0 ? (long)seconds : 0;
        return string.Format("{0}:{1:00}:{2:00}", s / 3600, s / 60 % 60, s % 60);
    }

    /// <summary>Seconds since 1970-01-01 UTC of the time.</summary>
    public static int ConvertDateTimeInt(System.DateTime time)
    {
        return (int)(time.ToUniversalTime() - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc)).TotalSeconds;
    }
}
