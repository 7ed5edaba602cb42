// Bugly stand-in (the crash-reporter SDK is a native service that is not rebuilt): the agent keeps
// what the game configures and reports it back; nothing is sent anywhere.
using System.Collections.Generic;
using UnityEngine;

public enum LogSeverity
{
    LogInfo = 0,
    LogError = 1,
}

public static class BuglyAgent
{
    public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

    public static bool DebugMode { get; private set; }
    public static string Channel { get; private set; }
    public static string Version { get; private set; }
    public static string User { get; private set; }
    public static long Delay { get; private set; }
    public static LogSeverity AutoReportLevel { get; private set; }
    public static bool AutoQuitApplication { get; private set; }
    public static LogCallbackDelegate LogCallback { get; private set; }
    public static string UserId { get; private set; }
    public static bool ExceptionHandlerEnabled { get; private set; }

    /// <summary>
    /// Each PrintLog call as "severity: message".
    /// </summary>
    public static readonly List<string> Logs = new List<string>();

    public static void ConfigDebugMode(bool enable)
    {
        DebugMode = enable;
    }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        User = user;
        Delay = delay;
    }

    public static void ConfigAutoReportLogLevel(LogSeverity level)
    {
        AutoReportLevel = level;
    }

    public static void ConfigAutoQuitApplication(bool autoQuit)
    {
        AutoQuitApplication = autoQuit;
    }

    public static void RegisterLogCallback(LogCallbackDelegate handler)
    {
        LogCallback = handler;
    }

    public static void SetUserId(string userId)
    {
        UserId = userId;
    }

    /// <summary>
    /// In this stub only a flag is set, whereas Bugly's agent hooks the engine's log and
    /// unhandled-exception events here.
    /// </summary>
    public static void EnableExceptionHandler()
    {
        ExceptionHandlerEnabled = true;
    }

    /// <summary>
    /// In this stub the formatted line is only stored in Logs, whereas Bugly passes it to its
    /// native SDK.
    /// </summary>
    public static void PrintLog(LogSeverity level, string format, params object[] args)
    {
        Logs.Add(level + ": " + (args == null || args.Length == 0 ? format : string.Format(format, args)));
    }
}
