// Stand-in for the engine's Application (not the real engine): opening an address prints it and records it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        // Every address opened, in order (not in the engine; for the host and tests).
        public static readonly List<string> OpenedUrls = new List<string>();

        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
            OpenedUrls.Add(url);
        }
    }
}
