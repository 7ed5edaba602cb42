/*
 * Keeps formation settings in static fields: several float values and a list of coordinate lists,
 * all read from one Lua table handle by LoadFormationLayout. Slots[i] holds layout number i + 1 as
 * flat X,Z pairs, and a well-formed layout n has n pairs. GetFormationPosition takes a 1-based
 * layout number value and a 1-based entry number team. It copies that entry's pair into the X and
 * Z of the caller's vector, or leaves the vector untouched when any check fails.
 */
namespace ConfigTables
{
    /// <summary>
    /// 地形配置
    /// </summary>
    internal static class FormationLayout
    {
        /// <summary>
        /// These initializer values hold until LoadFormationLayout runs.
        /// </summary>
        internal static float UnitSize = 2.25f;

        internal static float MaxDistanceSq = 1225f;

        internal static float MinDistanceSq = 9f;

        internal static float MaxRadiusSq = 2025f;

        internal static float MinRadiusSq = 25f;

        internal static float QuarterPi = 0.7854f;

        /// <summary>
        /// The reference is readonly, while the contents are cleared and rebuilt on every load.
        /// </summary>
        internal static readonly System.Collections.Generic.List<System.Collections.Generic.List<float>> Slots = new System.Collections.Generic.List<System.Collections.Generic.List<float>>();

        /// <summary>
        /// 读取数值
        /// </summary>
        internal static void LoadFormationLayout()
        {
            var dc = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.GetText97());

            bool ok = false;
            ok = dc.TryGetFloat(Localization.StringTable.GetText98(), ref UnitSize, 0f); LogIfFailed(Localization.StringTable.GetText98(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText99(), ref MaxDistanceSq, 0f); LogIfFailed(Localization.StringTable.GetText99(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText100(), ref MinDistanceSq, 0f); LogIfFailed(Localization.StringTable.GetText100(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText101(), ref MaxRadiusSq, 0f); LogIfFailed(Localization.StringTable.GetText101(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText102(), ref MinRadiusSq, 0f); LogIfFailed(Localization.StringTable.GetText102(), ok);
            ok = dc.TryGetFloat(Localization.StringTable.GetText103(), ref QuarterPi, 0f); LogIfFailed(Localization.StringTable.GetText103(), ok);
            int count = 0;
            // Number of layouts to read; if count ends at 0, Slots stays empty after the Clear
            // below.
            ok = dc.TryGetInt(Localization.StringTable.GetText104(), ref count, 0); LogIfFailed(Localization.StringTable.GetText104(), ok);

            Slots.Clear();
            // Count is 0 after Clear, so a negative count makes setting Capacity throw
            // ArgumentOutOfRangeException.
            Slots.Capacity = count;
            for (int i = 0; i < count; i++)
            {
                // Layout i + 1 is presized for (i + 1) * 2 floats. Example: for i = 2, layout 3
                // expects six floats.
                var list = new System.Collections.Generic.List<float>((i + 1) * 2);
                // The key is a format text filled with the 1-based number i + 1. The list is added
                // even when the read fails, so Slots positions stay aligned with layout numbers.
                ok = dc.TryGetFloatList(string.Format(Localization.StringTable.GetText105(), i + 1), list); LogIfFailed(string.Format(Localization.StringTable.GetText105(), i + 1), ok);
                Slots.Add(list);
            }

            App.LuaTableHandle.ReleaseHandle(dc);
        }

        private static void LogIfFailed(string key, bool isSuc)
        {
            if (!isSuc)
            {
                GameLog.Error(Localization.StringTable.GetText85() + key);
            }
        }

        internal static void GetFormationPosition(int value, int team, ref UnityEngine.Vector3 oRange)
        {
            // value is 1-based, so 1 maps to Slots[0].
            if (value <= 0 || value > Slots.Count)
            {
                return;
            }

            var list = Slots[value - 1];

            // 检查列表长度
            if (list.Count != value * 2)
            {
                // A layout whose float count is not exactly value * 2 is ignored; for value 3 that
                // means six floats.
                return;
            }

            // The check above fixes list.Count / 2 to value, so team must lie in 1..value.
            if (team <= 0 || team > list.Count / 2)
            {
                return;
            }

            // Example: value 3 and team 2 read list[2] into x and list[3] into z, and y keeps its
            // previous value.
            oRange.x = list[(team - 1) * 2];
            oRange.z = list[(team - 1) * 2 + 1];
        }
    }
}
