// Stand-in for Unity's Debug: log lines go to standard output (and to Application.logMessageReceived); an exception
// logged again with the same message and stack is printed once, as Unity's console collapses repeats.
using System;
namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Fixed at true in this stub; in Unity it is true in the editor and in development
        /// players, and false in a release player.
        /// </summary>
        public static bool isDebugBuild => true;
        static readonly System.Collections.Generic.HashSet<string> shown = new System.Collections.Generic.HashSet<string>();
        internal static void Write(LogType type, string msg, string stack = "")
        {
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.WriteLine(prefix + msg + (stack.Length > 0 ? "\n" + stack : ""));
            Application.Raise(msg, stack, type);
        }
        public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null");
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString() ?? "Null");
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null");
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception e)
        {
            if (shown.Add(e.GetType().Name + e.Message + e.StackTrace)) Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");
        }
        public static void LogException(Exception e, Object context) => LogException(e);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message?.ToString() ?? "Null"); }
    }
}
