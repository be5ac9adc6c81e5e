// Stand-in for the engine's Debug (not the real engine): log lines go to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Out.WriteLine(message ?? "Null");
        }

        public static void LogWarning(object message)
        {
            Console.Out.WriteLine("[Warning] " + (message ?? "Null"));
        }

        public static void LogError(object message)
        {
            Console.Out.WriteLine("[Error] " + (message ?? "Null"));
        }

        // One line: the exception and where it was thrown.
        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            Console.Out.WriteLine("[Exception] " + exception.GetType().Name + ": " + exception.Message + " " + where);
        }
    }
}
