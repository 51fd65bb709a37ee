using System.Collections.Generic;

/// <summary>
/// Tuning of ads and popups.
/// </summary>
public static class gameConfigs
{
    // Seconds before the level complete ad.
    public static float LcAdDelay = 1f;
    // Level numbers whose win opens the rate popup, and the share popup.
    public static List<int> RateLevels_ex = new List<int> { 3, 8 };
    public static List<int> ShareLevels_ex = new List<int> { 2, 7 };
}
