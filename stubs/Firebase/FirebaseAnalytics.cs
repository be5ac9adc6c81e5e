// Stand-in for Firebase's FirebaseAnalytics (not the real plug-in): prints each event and records its name.
using System.Collections.Generic;
using UnityEngine;

public static class FirebaseAnalytics
{
    public static readonly List<string> Logged = new List<string>();

    public static void LogEvent(string name, string parameterName)
    {
        Debug.Log("Analytics: " + name);
        Logged.Add(name);
    }

    // For Engine.Reset.
    internal static void Reset()
    {
        Logged.Clear();
    }
}
