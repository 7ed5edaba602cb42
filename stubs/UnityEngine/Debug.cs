// Engine stand-in (Unity is not rebuilt): the log writes to the console and raises
// Application.logMessageReceived(Threaded); the debug drawing draws nothing.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }

    public static class Debug
    {
        /// <summary>The switch that Debug.logger exposes.</summary>
        public sealed class Logger
        {
            public bool logEnabled = true;
        }

        private static readonly Logger s_Logger = new Logger();

        public static Logger logger { get { return s_Logger; } }

        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }

        public static void LogException(Exception exception)
        {
            if (!s_Logger.logEnabled)
            {
                return;
            }
            string text = exception.GetType().FullName + ": " + exception.Message;
            Console.Error.WriteLine(text);
            Application.RaiseLog(text, exception.StackTrace ?? string.Empty, LogType.Exception);
        }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        private static void Write(LogType type, object message)
        {
            if (!s_Logger.logEnabled)
            {
                return;
            }
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log)
            {
                Console.Out.WriteLine(text);
            }
            else
            {
                Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : "Error: ") + text);
            }
            Application.RaiseLog(text, string.Empty, type);
        }
    }
}
