// Stand-in for the Unity engine: the console log (Debug.Log and its kin print one line to stdout).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write("Log", message); }
        public static void Log(object message, Object context) { Write("Log", message); }
        public static void LogWarning(object message) { Write("LogWarning", message); }
        public static void LogWarning(object message, Object context) { Write("LogWarning", message); }
        public static void LogError(object message) { Write("LogError", message); }
        public static void LogError(object message, Object context) { Write("LogError", message); }
        /// <summary>
        /// This prints only the exception's type name and message, without the stack trace that
        /// Unity logs.
        /// </summary>
        public static void LogException(Exception exception) { Write("LogException", exception.GetType().Name + ": " + exception.Message); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        static void Write(string kind, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(kind + ": " + text.Replace("\r", "").Replace("\n", " "));
        }
    }
}
