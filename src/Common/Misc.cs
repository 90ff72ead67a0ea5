using System;

/// <summary>
/// Small shared helpers of the community panels.
/// </summary>
public static class Misc
{
    /// <summary>
    /// A time in seconds since 1970 (UTC) as local "yyyy-MM-dd HH:mm:ss": date and time are
    /// parted by one blank, which the panels turn into a line break.
    /// </summary>
    public static string FormatTime(int time)
    {
        return DateTimeOffset.FromUnixTimeSeconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
    }
}
