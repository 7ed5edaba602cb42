/*
 * Routes Unity log messages into a file logger and provides a console sink that writes ANSI-styled
 * output. Start builds a layout and a file sink under persistentDataPath, configures the logging
 * registry, gets the named logger, and then subscribes OnLogMessageReceived to Unity's threaded
 * log event. From then on, each message is forwarded by severity when that severity's flag is on.
 * Stop unsubscribes, shuts the registry down and drops the logger. ConsoleLogSink renders each
 * entry, prefixes the escape sequence of the style registered for its level, adjusts the end of
 * the text, and writes it to standard output or standard error.
 */
using System;
using System.IO;
using UnityEngine;
using Effects;
using Configuration;
using Effects;
using Localization;
using ConfigTables;

namespace ConfigTables
{
    [SLua.CustomLuaClass]
    public static class LogManager
    {
        //日志记录到文件
        static bool logToFile = false;
        //writer
        static Effects.ILogger logger = null;
        //是否跟踪普通日志
        static bool logEnabled = true;
        //是否跟踪警告日志
        static bool warningEnabled = true;
        //是否跟踪错误日志
        static bool errorEnabled = true;
        //是否跟踪异常日志
        static bool exceptionEnabled = true;

        #region 日志相关

        //开启/关闭普通日志
        public static bool LogEnabled()
        {
            // The four enabled flags are read only in OnLogMessageReceived, so they filter what
            // reaches the file logger and nothing else.
            return logEnabled;
        }
        //开启/关闭普通日志
        public static void LogEnabled(bool value)
        {
            logEnabled = value;
        }

        //开启/关闭警告日志
        public static bool WarningEnabled()
        {
            return warningEnabled;
        }
        //开启/关闭警告日志
        public static void WarningEnabled(bool value)
        {
            warningEnabled = value;
        }

        //开启/关闭错误日志
        public static bool ErrorEnabled()
        {
            return errorEnabled;
        }
        //开启/关闭错误日志
        public static void ErrorEnabled(bool value)
        {
            errorEnabled = value;
        }

        //开启/关闭异常日志
        public static bool ExceptionEnabled()
        {
            return exceptionEnabled;
        }
        //开启/关闭异常日志
        public static void ExceptionEnabled(bool value)
        {
            exceptionEnabled = value;
        }

        //日志写入文件
        public static bool CaptureLogs()
        {
            return logToFile;
        }
        //日志写入文件
        public static void CaptureLogs(bool value)
        {
            // Subscribing only on an actual change means repeated CaptureLogs(true) calls never
            // attach the handler twice, which would write every message twice.
            if (logToFile != value)
            {
                logToFile = value;
                if (logToFile)
                {
                    // The threaded event can be raised from whichever thread logs, so
                    // OnLogMessageReceived may run off the main thread.
                    Application.logMessageReceivedThreaded += OnLogMessageReceived;
                }
                else
                {
                    Application.logMessageReceivedThreaded -= OnLogMessageReceived;
                }
            }
        }
        #endregion

        /// <summary>
        /// Expected to be called before Stop; it leaves capture on and logger set.
        /// </summary>
        internal static void Start()
        {
            //unity的log已经在外部实现了输出
            Debug.logger.logEnabled = true;

            // The layout gets its pattern and is reset before the sink that uses it is built.
            var layout = new FileLogWriter();
            layout.SetPattern(StringTable.GetText155());
            layout.Reset();

            var writer = new FileLogSink();
            writer.SetAppendToFile(false);
            writer.SetFilePath(Path.Combine(Application.persistentDataPath, StringTable.GetText156()));
            writer.SetLayout(layout);
            writer.SetImmediateFlush(true);
            writer.SetEncoding(System.Text.Encoding.UTF8);
            // Reset is called only after every setting has been applied to the sink.
            writer.Reset();

            // Configuration comes before GetLogger, so the logger is taken from the configured
            // registry.
            LogConfigurator.Configure(writer);

            logger = LoggerRegistry.GetLogger(StringTable.GetText157());
            // Capture is switched on before LogSystemInfo, so the details logged there reach the
            // file through OnLogMessageReceived.
            CaptureLogs(true);

            LogSystemInfo();
            UnityEngine.Debug.Log(StringTable.GetText158());
        }

        internal static void Stop()
        {
            // The stop message is logged while capture is still on, so it is still forwarded. The
            // logger is cleared last, so any callback still running afterwards sees null and drops
            // its message.
            UnityEngine.Debug.Log(StringTable.GetText159());
            CaptureLogs(false);
            LoggerRegistry.Shutdown();
            logger = null;
        }

        //clientLog捕获
        static void OnLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            // While logger is null, i.e. before Start or after Stop, every message is dropped.
            if (logger != null)
            {
                switch (type)
                {
                    // Assert is grouped with Error under errorEnabled. An Exception becomes two
                    // Fatal entries, the message and then the stack trace. Log maps to Info, and
                    // any other type is not forwarded.
                    case LogType.Error:
                    case LogType.Assert: { if (errorEnabled) { logger.Error(condition); } }; break;
                    case LogType.Warning: { if (warningEnabled) { logger.Warn(condition); } }; break;
                    case LogType.Log: { if (logEnabled) { logger.Info(condition); } }; break;
                    case LogType.Exception: { if (exceptionEnabled) { logger.Fatal(condition); logger.Fatal(stackTrace); } }; break;
                }
            }
        }

        //日志里打印系统基本环境
        static void LogSystemInfo()
        {
            // Each line formats one device or application value with a pattern from the string
            // table. With capture on, these reach the file as Info entries when logEnabled is
            // true.
            UnityEngine.Debug.Log(string.Format(StringTable.GetText160(), SystemInfo.deviceUniqueIdentifier));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText161(), SystemInfo.deviceType));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText162(), SystemInfo.deviceModel));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText163(), SystemInfo.deviceName));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText164(), SystemInfo.operatingSystem));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText165(), SystemInfo.processorCount));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText166(), SystemInfo.processorType));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText167(), SystemInfo.systemMemorySize));

            UnityEngine.Debug.Log(string.Format(StringTable.GetText168(), SystemInfo.graphicsDeviceName));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText169(), SystemInfo.graphicsDeviceVendor));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText170(), SystemInfo.graphicsDeviceVersion));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText171(), SystemInfo.graphicsMemorySize));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText172(), SystemInfo.graphicsShaderLevel));

            UnityEngine.Debug.Log(string.Format(StringTable.GetText173(), Application.dataPath));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText174(), Application.persistentDataPath));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText175(), Application.temporaryCachePath));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText176(), Application.streamingAssetsPath));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText177(), Application.internetReachability));

            UnityEngine.Debug.Log(string.Format(StringTable.GetText178(), Application.version));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText179(), Screen.width));
            UnityEngine.Debug.Log(string.Format(StringTable.GetText180(), Screen.height));

            // The version and screen size are also passed to SetSystemInfo under keys from the
            // string table; Screen values are converted with ToString.
            QuametroSDKManager.SetSystemInfo(StringTable.GetText181(), Application.version);
            QuametroSDKManager.SetSystemInfo(StringTable.GetText182(), Screen.width.ToString());
            QuametroSDKManager.SetSystemInfo(StringTable.GetText183(), Screen.height.ToString());

            // Platforms outside the checked ones, such as a macOS or Linux player, leave platform
            // as string.Empty for both the log line and SetSystemInfo.
            string platform = string.Empty;
            if (Application.platform == RuntimePlatform.Android)
            {
                platform = StringTable.GetText184();
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                platform = StringTable.GetText185();
            }
            else if (Application.platform == RuntimePlatform.OSXEditor
                || Application.platform == RuntimePlatform.WindowsEditor)
            {
                platform = StringTable.GetText186();
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                platform = StringTable.GetText187();
            }
            UnityEngine.Debug.Log(string.Format(StringTable.GetText188(), platform));

            QuametroSDKManager.SetSystemInfo(StringTable.GetText189(), platform);
        }
    }
}
namespace Effects
{
    public class ConsoleLogSink : LogSinkBase
    {
        public const string StandardOutputName = "Console.Out";
        public const string StandardErrorName = "Console.Error";

        const string ResetSequence = "\u001B[0m";

        /// <summary>
        /// Set by ApplyChannelName; when true, EmitEntry writes to Console.Error instead of
        /// Console.Write.
        /// </summary>
        bool useErrorStream = false;
        StyleMap styleMap = new StyleMap();

        #region Console属性
        public virtual string ChannelName() { return useErrorStream ? StringTable.GetString3267() : StringTable.GetString3268(); }
        public virtual void ApplyChannelName(string value)
        {
            // value must be non-null because Trim is called on it. The comparison ignores case
            // under the invariant culture, so a trimmed match selects standard error and every
            // other value selects standard output.
            var str = value.Trim();
            if (string.Compare(StringTable.GetString3267(), str, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                useErrorStream = true;
            }
            else
            {
                useErrorStream = false;
            }
        }
        #endregion

        public void SetStyle(ConsoleStyle value)
        {
            styleMap.Add(value);
        }

        protected override void EmitEntry(LogEntry value)
        {
            var msg = RenderEntry(value);

            // When no style is found for the level, or the result is not a ConsoleStyle, the
            // message is written without a prefix.
            ConsoleStyle action = styleMap.Lookup(value.GetLevel()) as ConsoleStyle;
            if (action != null)
            {
                msg = action.GetSequence() + msg;
            }

            //重写格式
            //根据首尾字符格式化字符串并拼接
            if (msg.Length > 1)
            {
                // The length here includes any style prefix. Example with a 10-character msg: if
                // it matches the first pair of suffixes, GetString3270 is inserted at index 8,
                // before its last two characters. If it matches the second pair, the insert is at
                // index 9. Otherwise it is appended.
                if (msg.EndsWith(StringTable.GetText54()) || msg.EndsWith(StringTable.GetString3269()))
                    msg = msg.Insert(msg.Length - 2, StringTable.GetString3270());
                else if (msg.EndsWith(StringTable.GetString3181()) || msg.EndsWith(StringTable.GetString3271()))
                    msg = msg.Insert(msg.Length - 1, StringTable.GetString3270());
                else
                    msg += StringTable.GetString3270();
            }
            else if (msg.Length == 1 && (msg[0] == '\n' || msg[0] == '\r'))
            {
                // A lone newline or carriage return gets the string in front, so the line break
                // stays last. An empty message or any other single character gets it appended.
                msg = StringTable.GetString3270() + msg;
            }
            else
            {
                msg += StringTable.GetString3270();
            }

            if (useErrorStream)
            {
                Console.Error.Write(msg);
            }
            else
            {
                Console.Write(msg);
            }
        }

        /// <summary>
        /// Reports that this sink accepts concurrent writes.
        /// </summary>
        protected override bool SupportsConcurrentWrites() { return true; }

        public override void Reset()
        {
            base.Reset();
            // The style map is reset along with the base state, so styles added through SetStyle
            // may need adding again after Reset.
            styleMap.Reset();
        }

        [Flags]
        public enum ConsoleStyleFlags
        {
            Bold = 1, Faint = 2, Italic = 4,
            Underline = 8, Blink = 16, Inverse = 32,
            Conceal = 64, BrightColor = 128,
        }

        public enum AnsiColor
        {
            Black, Red,
            Green, Yellow,
            Blue, Magenta,
            Cyan, White,
        }

        public class ConsoleStyle
                : StyleBase
        {

            AnsiColor foreground;
            AnsiColor background;
            ConsoleStyleFlags flags;

            //ANSI标准颜色代码　033[30m   -　33[37m
            string sequence = string.Empty;

            public AnsiColor Foreground() { return foreground; }
            public void SetForeground(AnsiColor value) { foreground = value; }
            public AnsiColor Background() { return background; }
            public void SetBackground(AnsiColor value) { background = value; }
            public ConsoleStyleFlags Flags() { return flags; }
            public void SetFlags(ConsoleStyleFlags value) { flags = value; }

            /// <summary>
            /// The base class runs first, then the ANSI parameters are built. 30 plus the
            /// foreground index sets text colour and 40 plus the background index sets background
            /// colour, and bold holds 60 when BrightColor is set. Example: Red (1) on Blue (4) with
            /// BrightColor gives 91;104. Each other flag then appends its own string, and 'm'
            /// closes the sequence.
            /// </summary>
            public override void BuildSequence()
            {
                base.BuildSequence();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                sb.Append(StringTable.GetString3312());
                int bold = ((int)flags & (int)ConsoleStyleFlags.BrightColor) > 0 ? 60 : 0;
                sb.Append(30 + bold + (int)foreground);
                sb.Append(';');
                sb.Append(40 + bold + (int)background);

                if (((int)flags & (int)ConsoleStyleFlags.Bold) > 0)
                {
                    sb.Append(StringTable.GetString3313());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Faint) > 0)
                {
                    sb.Append(StringTable.GetString3314());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Italic) > 0)
                {
                    sb.Append(StringTable.GetString3315());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Underline) > 0)
                {
                    sb.Append(StringTable.GetString3316());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Blink) > 0)
                {
                    sb.Append(StringTable.GetString3317());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Inverse) > 0)
                {
                    sb.Append(StringTable.GetString3318());
                }
                if (((int)flags & (int)ConsoleStyleFlags.Conceal) > 0)
                {
                    sb.Append(StringTable.GetString3319());
                }

                sb.Append('m');
                sequence = sb.ToString();
            }

            /// <summary>
            /// Returns the value from the last BuildSequence call, used by EmitEntry as the message
            /// prefix.
            /// </summary>
            internal string GetSequence() { return sequence; }
        }
    }
}
