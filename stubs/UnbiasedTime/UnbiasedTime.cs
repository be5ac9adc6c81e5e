// Stand-in for the Unbiased Time plug-in's UnbiasedTime (not the real plug-in): the device clock, as no cheat-proof clock exists here.
using System;

public class UnbiasedTime
{
    public static readonly UnbiasedTime Instance = new UnbiasedTime();

    public DateTime Now()
    {
        return DateTime.Now;
    }
}
