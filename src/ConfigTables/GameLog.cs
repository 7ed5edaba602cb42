/*
 * Wraps Unity's Debug logging behind three static switches, one per severity, and is reachable
 * from Lua. Each method passes its string to the matching Debug call only while its switch is
 * true.
 */
using UnityEngine;
using System;

namespace ConfigTables
{
    // /////////////////////////////////////////////////////
    // 功能：拥有一个用于取代unity自带的debug类.该类可以更加方便管理输出调试信息.
    // /////////////////////////////////////////////////////
    [SLua.CustomLuaClass]
    public class GameLog
    {
        /// <summary>
        /// All three flags are true by default. Each call reads its flag at call time, so setting
        /// one false silences that level everywhere until it is set back.
        /// </summary>
        public static bool EnableInfo = true;
        public static bool EnableWarning = true;
        public static bool EnableError = true;

        /// <summary>
        /// 输出调试信息 default
        /// </summary>
        /// <param name="content"></param>
        static public void Info(String content)
        {
            if (EnableInfo)
            {
                UnityEngine.Debug.Log(content);
            }
        }

        /// <summary>
        /// 输出警告信息 warning
        /// </summary>
        /// <param name="content"></param>
        static public void Warning(String content)
        {
            if (EnableWarning)
            {
                UnityEngine.Debug.LogWarning(content);
            }
        }

        /// <summary>
        /// Takes one string and formats nothing: the text is logged as given, exactly as Warning
        /// does.
        /// </summary>
        static public void WarningFormat(String format)
        {
            if (EnableWarning)
            {
                UnityEngine.Debug.LogWarning(format);
            }
        }

        /// <summary>
        /// 输出严重错误
        /// </summary>
        /// <param name="content"></param>
        static public void Error(String content)
        {
            if (EnableError)
            {
                UnityEngine.Debug.LogError(content);
            }
        }
    }
}
