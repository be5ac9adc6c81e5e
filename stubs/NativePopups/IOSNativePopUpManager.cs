// Stand-in for the native popups plug-in's IOSNativePopUpManager (not the real plug-in): prints the message and records it.
using System.Collections.Generic;
using UnityEngine;

public static class IOSNativePopUpManager
{
    public static readonly List<string> Shown = new List<string>();

    public static void showMessage(string title, string message)
    {
        Debug.Log("Popup: " + title + ": " + message);
        Shown.Add(title + ": " + message);
    }

    // For Engine.Reset.
    internal static void Reset()
    {
        Shown.Clear();
    }
}
