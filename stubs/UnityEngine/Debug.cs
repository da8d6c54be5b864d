// Stand-in for UnityEngine's Debug: logs to the console; DrawLine is a no-op.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// A null message prints a blank line here, while Unity logs Null.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}
