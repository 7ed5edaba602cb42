/*
 * Loads startup values from one Lua table handle into static fields, then reads a counted series
 * of numbered entries and registers each one as a named limiter with the particle manager. Only
 * the count read and the per-entry reads decide control flow. An entry is registered only when its
 * name read succeeds with a non-empty name and its type read also succeeds. The handle is released
 * after the loop.
 */
namespace ConfigTables
{
    /// <summary>
    /// 全局数据配置工具
    /// </summary>
    internal static class StartupSettings
    {
        #region 变量
        internal static int Mode;

        internal static readonly System.Collections.Generic.List<string> Names = new System.Collections.Generic.List<string>();

        internal static float Speed;

        internal static float Delay;

        internal static float Volume;

        internal static readonly System.Collections.Generic.List<float> Values = new System.Collections.Generic.List<float>();
        #endregion

        #region 函数
        /// <summary>
        /// 读取数值
        /// </summary>
        internal static void LoadStartup()
        {
            var dc = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.GetText86());

            bool ok = false;

            // 先读取变量
            ok = dc.TryGetInt(Localization.StringTable.GetText87(), ref Mode, 0);
            ok = dc.TryGetFloatList(Localization.StringTable.GetText88(), Names);
            ok = dc.TryGetFloat(Localization.StringTable.GetText89(), ref Speed, 0f);
            ok = dc.TryGetFloat(Localization.StringTable.GetText90(), ref Delay, 0f);
            ok = dc.TryGetFloat(Localization.StringTable.GetText91(), ref Volume, 0f);
            ok = dc.TryGetFloatList(Localization.StringTable.GetText92(), Values);

            // 再读取键值
            int valueTypeCount = 0;
            ok = dc.TryGetInt(Localization.StringTable.GetText93(), ref valueTypeCount, 0);

            // If the count read reports failure, no limiters are registered.
            if (ok)
            {
                // Entries are numbered from 1 to valueTypeCount inclusive, so a count of 0 or less
                // runs no iterations.
                for (int valueTypeIndex = 1; valueTypeIndex <= valueTypeCount; valueTypeIndex++)
                {
                    int arrowType = 0;
                    string arrowName = string.Empty;
                    // The per-entry key is a fixed prefix text plus the entry number. A name
                    // suffix and a type suffix are then appended to it for the two reads.
                    string key = Localization.StringTable.GetText94() + valueTypeIndex;
                    ok = dc.TryGetString(key + Localization.StringTable.GetText95(), ref arrowName, string.Empty);

                    if (ok && !string.IsNullOrEmpty(arrowName))
                    {
                        ok = dc.TryGetInt(key + Localization.StringTable.GetText96(), ref arrowType, 0);

                        if (ok)
                        {
                            // The int type is cast to byte, so only its low 8 bits are passed: 257
                            // arrives as 1.
                            App.ParticleManager.AddLimiter(arrowName, (byte)arrowType);
                        }
                    }
                }
            }

            App.LuaTableHandle.ReleaseHandle(dc);
        }
        #endregion
    }
}
