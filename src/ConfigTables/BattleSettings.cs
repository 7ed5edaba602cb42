/*
 * Loads the global battle values into static fields from one existing Lua table handle, which is
 * opened, read key by key and then released. Each of the 25 numbered float settings is read under
 * its own key, and a final key fills the ExtraValues list. Each failed read is logged with its key
 * name, and reading continues with the next key, so one missing key never blocks the rest. The
 * fields are static and internal, so any code in the assembly sees the values LoadSettings last
 * produced. Any read before that sees the C# default of 0 for each field and an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ConfigTables
{
    /// <summary>
    /// 全局数据配置工具
    /// </summary>
    internal static class BattleSettings
    {
        #region 变量
        /// <summary>
        /// Numbered settings Setting01 to Setting25, each filled by exactly one TryGetFloat call in
        /// LoadSettings, in numeric order.
        /// </summary>
        internal static float Setting01;
        internal static float Setting02;
        internal static float Setting03;
        internal static float Setting04;
        internal static float Setting05;
        internal static float Setting06;
        internal static float Setting07;
        internal static float Setting08;
        internal static float Setting09;
        internal static float Setting10;
        internal static float Setting11;
        internal static float Setting12;
        internal static float Setting13;
        internal static float Setting14;
        internal static float Setting15;
        internal static float Setting16;
        internal static float Setting17;
        internal static float Setting18;
        internal static float Setting19;
        internal static float Setting20;
        internal static float Setting21;
        internal static float Setting22;
        internal static float Setting23;
        internal static float Setting24;
        internal static float Setting25;

        /// <summary>
        /// The list reference is readonly and never replaced, so code holding it sees later loads
        /// through the same object.
        /// </summary>
        internal static readonly List<float> ExtraValues = new List<float>();
        #endregion

        #region 函数
        /// <summary>
        /// 读取数值
        /// </summary>
        internal static void LoadSettings()
        {
            // Every read below goes through this single handle, which must stay open until the
            // ReleaseHandle call at the end of the method.
            var dc = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.GetText58());

            // ok is reassigned by every read and only passed on to LogIfFailed, so it never
            // changes the order of reads.
            bool ok = false;
            // Pattern for each line: read one key into its static field by ref, with 0.0f as the
            // default argument, then log the same key if the read reports failure.
            ok = dc.TryGetFloat(Localization.StringTable.GetText59(), ref Setting01, 0.0f); LogIfFailed(Localization.StringTable.GetText59(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText60(), ref Setting02, 0.0f); LogIfFailed(Localization.StringTable.GetText60(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText61(), ref Setting03, 0.0f); LogIfFailed(Localization.StringTable.GetText61(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText62(), ref Setting04, 0.0f); LogIfFailed(Localization.StringTable.GetText62(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText63(), ref Setting05, 0.0f); LogIfFailed(Localization.StringTable.GetText63(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText64(), ref Setting06, 0.0f); LogIfFailed(Localization.StringTable.GetText64(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText65(), ref Setting07, 0.0f); LogIfFailed(Localization.StringTable.GetText65(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText66(), ref Setting08, 0.0f); LogIfFailed(Localization.StringTable.GetText66(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText67(), ref Setting09, 0.0f); LogIfFailed(Localization.StringTable.GetText67(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText68(), ref Setting10, 0.0f); LogIfFailed(Localization.StringTable.GetText68(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText69(), ref Setting11, 0.0f); LogIfFailed(Localization.StringTable.GetText69(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText70(), ref Setting12, 0.0f); LogIfFailed(Localization.StringTable.GetText70(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText71(), ref Setting13, 0.0f); LogIfFailed(Localization.StringTable.GetText71(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText72(), ref Setting14, 0.0f); LogIfFailed(Localization.StringTable.GetText72(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText73(), ref Setting15, 0.0f); LogIfFailed(Localization.StringTable.GetText73(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText74(), ref Setting16, 0.0f); LogIfFailed(Localization.StringTable.GetText74(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText75(), ref Setting17, 0.0f); LogIfFailed(Localization.StringTable.GetText75(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText76(), ref Setting18, 0.0f); LogIfFailed(Localization.StringTable.GetText76(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText77(), ref Setting19, 0.0f); LogIfFailed(Localization.StringTable.GetText77(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText78(), ref Setting20, 0.0f); LogIfFailed(Localization.StringTable.GetText78(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText79(), ref Setting21, 0.0f); LogIfFailed(Localization.StringTable.GetText79(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText80(), ref Setting22, 0.0f); LogIfFailed(Localization.StringTable.GetText80(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText81(), ref Setting23, 0.0f); LogIfFailed(Localization.StringTable.GetText81(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText82(), ref Setting24, 0.0f); LogIfFailed(Localization.StringTable.GetText82(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText83(), ref Setting25, 0.0f); LogIfFailed(Localization.StringTable.GetText83(), ok);
            // The list is passed as a container rather than by ref, so ExtraValues keeps the same
            // object and only its contents come from the handle.
            ok = dc.TryGetFloatList(Localization.StringTable.GetText84(), ExtraValues); LogIfFailed(Localization.StringTable.GetText84(), ok);

            // Releases the handle opened at the start of the method; no read may follow this call.
            App.LuaTableHandle.ReleaseHandle(dc);
        }

        /// <summary>
        /// Writes nothing on success. On failure it logs a fixed prefix text followed by the key,
        /// so the log shows which key could not be read.
        /// </summary>
        private static void LogIfFailed(string key, bool isSuc)
        {
            if (!isSuc)
            {
                GameLog.Error(Localization.StringTable.GetText85() + key);
            }
        }
        #endregion
    }
}
