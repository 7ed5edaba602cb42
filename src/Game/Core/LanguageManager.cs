using System.Collections.Generic;

namespace Game.Core
{
    /// <summary>
    /// 多语言文本
    /// </summary>
    [SLua.CustomLuaClass]
    public static class LanguageManager
    {
        /// <summary>
        /// Index into StartupSettings.Names (the font of each language); 0 reads the ZhTxt column
        /// of the language rows, any other index the EnTxt column.
        /// </summary>
        private static int languageIndex;

        private static readonly Dictionary<int, string> texts = new Dictionary<int, string>();

        /// <summary>
        /// Takes the language from the startup settings and reads that language's text of every
        /// language row. Runs at StartGame, after ConfigLoader.LoadAll.
        /// </summary>
        public static void dpt()
        {
            languageIndex = ConfigTables.StartupSettings.Mode;

            texts.Clear();
            Dictionary<int, ConfigTables.ConfigRow> rows = ConfigTables.DataTables.GetRecords(ConfigTables.DataTableId.ItemData);
            if (rows == null)
            {
                return;
            }

            foreach (ConfigTables.ConfigRow row in rows.Values)
            {
                SLanguageData data = row.GetTarget() as SLanguageData;
                if (data != null)
                {
                    texts[data.IDTxt] = (languageIndex == 0) ? data.ZhTxt : data.EnTxt;
                }
            }
        }

        public static int GetLanguageIndex()
        {
            return languageIndex;
        }

        /// <summary>
        /// 根据ID获取文本; an id with no row gives an empty string.
        /// </summary>
        public static string dpu(int id)
        {
            string text;
            if (texts.TryGetValue(id, out text))
            {
                return text;
            }
            return string.Empty;
        }
    }
}
