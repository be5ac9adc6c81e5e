// Stand-in for the Unbiased Time plug-in's UnbiasedTime (not the real plug-in): the device clock at the engine's start, moved on by its simulated time.
using System;
using UnityEngine;

public class UnbiasedTime
{
    public static readonly UnbiasedTime Instance = new UnbiasedTime();

    // The device clock when Engine.Reset last ran.
    internal static DateTime start;

    public DateTime Now()
    {
        return start.AddSeconds(Time.unscaledNow);
    }
}
