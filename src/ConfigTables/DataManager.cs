/*
 * Holds every loaded config table in one process-wide singleton, keyed by its formatted name.
 * LoadTable decodes a UTF-8 blob and splits it into rows on a separator text. The first row gives
 * the column names and the second the column types, and the first name carrying a marker prefix
 * becomes the key column. From these it builds a DataTable schema, wraps it in a ConfigTable and
 * passes that table every row to read. GetTable remembers the last table it found. All record and
 * typed lookups go through GetTable and return a fixed fallback when the table is absent.
 */
using System.Collections.Generic;

using UnityEngine;

namespace ConfigTables
{
    /// <summary>
    /// 表格转换类
    /// </summary>
    [SLua.CustomLuaClass]
    public sealed class DataManager
    {
        // 类私有的构造函数
        private DataManager()
        {
        }

        /// <summary>
        /// 表格单态模式接口
        /// </summary>
        public static readonly DataManager Instance = new DataManager();

        /// <summary>
        /// 放入新建的表格
        /// </summary>
        /// <param name="name">表格名称</param>
        /// <param name="data">表格原始数据</param>
        internal void LoadTable(string name, byte[] data)
        {
            // The formatted name becomes the dictionary key, and GetTable does not format its
            // argument, so callers must pass the name in the same formatted form.
            name = Game.Util.PathUtility.FormatPath(name, false);

            // 获取字符串
            string text = System.Text.Encoding.UTF8.GetString(data);
            // RemoveEmptyEntries drops blank rows, so blank lines never reach the header parsing
            // or the row loading.
            string[] lines = text.Split(new string[] { Localization.StringTable.GetText54() }, System.StringSplitOptions.RemoveEmptyEntries);

            // Fewer than two rows means there is no name row and type row, so nothing is stored
            // and nothing is logged.
            if (lines.Length < 2)
            {
                return;
            }

            // Cells are tab-separated with empty cells removed, so two adjacent tabs never make an
            // empty column. A blank cell in only one of the two rows shifts the counts compared
            // below.
            string[] names = lines[0].Split(new char[] { '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
            string[] types = lines[1].Split(new char[] { '\t' }, System.StringSplitOptions.RemoveEmptyEntries);

            // 判断一行的数量
            if (names.Length != types.Length)
            {
                // When the counts differ, the error is logged with the table name and no table is
                // stored.
                UnityEngine.Debug.LogErrorFormat(Localization.StringTable.GetText55(), name);
                return;
            }

            // 判断是否存在主键索引位置
            int keyIndex = -1;

            // 获取主键索引位置
            for (int i = 0; i < names.Length; i++)
            {
                // Names are trimmed before the marker test. Only the first marked name becomes the
                // key, and any later marked names keep their marker.
                names[i] = names[i].Trim();

                if (keyIndex == -1 && names[i].StartsWith(Localization.StringTable.GetText56()))
                {
                    // Cuts exactly one leading character. Example: for names a, then b with the
                    // marker, then c, keyIndex becomes 1 and the column is stored as b.
                    names[i] = names[i].Substring(1);
                    keyIndex = i;
                }
            }

            for (int i = 0; i < types.Length; i++)
            {
                types[i] = types[i].Trim();
            }

            // 如果不存在
            if (keyIndex == -1)
            {
                // Without a marked column there is no key index, so the error is logged and
                // nothing is stored.
                UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText57(), name));
                return;
            }

            // 实例化表格
            DataTable table = new DataTable(name, name, keyIndex, types.Length);

            // 填充各个字段相关信息
            for (int i = 0; i < names.Length; i++)
            {
                // Columns are added in header order. If AddColumn rejects a type, it logs the
                // error and skips that column, so every later column gets an Index one lower than
                // its header position.
                table.AddColumn(names[i], types[i]);
            }

            // Loading a name a second time replaces the earlier table, so the cached lookup is
            // dropped with it.
            currentTable = null;
            // Assigning tables[name] replaces any earlier table of that name. LoadRows receives
            // the full line array, including the name row and the type row.
            tables[name] = new ConfigTable(table);
            (tables[name]).LoadRows(lines);
        }

        /// <summary>
        /// 按名字取出表格
        /// </summary>
        /// <param name="name">表格名字</param>
        /// <returns>表格对象</returns>
        public ConfigTable GetTable(string name)
        {
            // Fast path: a repeat lookup of the same name skips the dictionary. The cache is
            // compared against the name held by the cached table's schema.
            if (currentTable != null && name == currentTable.GetSchema().GetName())
            {
                return currentTable;
            }

            ConfigTable table;

            // A miss returns null and leaves currentTable unchanged. A hit becomes the new cached
            // table.
            if (tables.TryGetValue(name, out table))
            {
                currentTable = table;
                return table;
            }

            return null;
        }

        /// <summary>
        /// 根据索引和名称获取行
        /// </summary>
        /// <param name="name">表名</param>
        /// <param name="index">索引</param>
        /// <returns>索引对应的行</returns>
        public object GetRecord(string name, int index)
        {
            // Null returns early, because GetTable would pass it to Dictionary.TryGetValue, which
            // throws ArgumentNullException on a null key.
            if (name == null)
            {
                return null;
            }

            var table = GetTable(name);
            if (table == null)
            {
                return null;
            }

            // The result is typed object, so callers cast it to the row type they expect.
            return table.GetTarget(index);
        }

        /// <summary>
        /// 获取底层的链表数据
        /// </summary>
        /// <param name="name">表格名称</param>
        /// <returns>链表数据</returns>
        public System.Collections.Generic.Dictionary<int, ConfigRow> GetRecords(string name)
        {
            if (name == null)
            {
                return null;
            }

            ConfigTable table = GetTable(name);
            if (table == null)
            {
                return null;
            }

            // Returns the int-keyed row dictionary exactly as ConfigTable.GetRows gives it.
            return table.GetRows();
        }

        /// <summary>
        /// 查找指定内容的行返回相关信息
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="field">字段名称</param>
        /// <param name="content">内容</param>
        /// <param name="result">返回的数据</param>
        /// <returns>查询是否成功</returns>
        public bool TryGetBool(string tableName, string field, string content, out bool result)
        {
            // The out value is preset so it holds a defined fallback, false here, when the table
            // is missing.
            result = false;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetBool(field, content, out result);
        }

        public bool TryGetInt(string tableName, string field, string content, out int result)
        {
            // Every TryGet wrapper has this shape. It presets a fallback: -1 for int, short, sbyte
            // and long; 0 for uint, ushort, byte, ulong and float; an empty string for text. It
            // then finds the table and forwards to the ConfigTable method of the same name, which
            // assigns the final out value.
            result = -1;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetInt(field, content, out result);
        }

        public bool TryGetUInt(string tableName, string field, string content, out uint result)
        {
            result = 0;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetUInt(field, content, out result);
        }

        public bool TryGetShort(string tableName, string field, string content, out short result)
        {
            result = -1;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetShort(field, content, out result);
        }

        public bool TryGetUShort(string tableName, string field, string content, out ushort result)
        {
            result = 0;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetUShort(field, content, out result);
        }

        public bool TryGetByte(string tableName, string field, string content, out byte result)
        {
            result = 0;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetByte(field, content, out result);
        }

        public bool TryGetSByte(string tableName, string field, string content, out sbyte result)
        {
            result = -1;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetSByte(field, content, out result);
        }

        public bool TryGetLong(string tableName, string field, string content, out long result)
        {
            result = -1L;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetLong(field, content, out result);
        }

        public bool TryGetULong(string tableName, string field, string content, out ulong result)
        {
            result = 0;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetULong(field, content, out result);
        }

        public bool TryGetFloat(string tableName, string field, string content, out float result)
        {
            result = 0f;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetFloat(field, content, out result);
        }

        public bool TryGetString(string tableName, string field, string content, out string result)
        {
            result = string.Empty;

            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            return table.TryGetString(field, content, out result);
        }

        public bool HasField(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return false;
            }

            // The result is table.GetBool for this field and content, so it reflects the stored
            // bool value. A missing table gives false.
            return table.GetBool(field, content);
        }

        public int GetInt(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                // The Get wrappers return the same fallbacks as the TryGet presets when the table
                // is missing, so -1 or 0 here cannot be told apart from a stored -1 or 0; use the
                // TryGet form when that matters.
                return -1;
            }

            return table.GetInt(field, content);
        }

        public uint GetUInt(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return 0;
            }

            return table.GetUInt(field, content);
        }

        public short GetShort(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return -1;
            }

            return table.GetShort(field, content);
        }

        public ushort GetUShort(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return 0;
            }

            return table.GetUShort(field, content);
        }

        public byte GetByte(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return 0;
            }

            return table.GetByte(field, content);
        }

        public sbyte GetSByte(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return -1;
            }

            return table.GetSByte(field, content);
        }

        public long GetLong(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return -1;
            }

            return table.GetLong(field, content);
        }

        public ulong GetULong(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return 0;
            }

            return table.GetULong(field, content);
        }

        public float GetFloat(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return 0f;
            }

            return table.GetFloat(field, content);
        }

        public string GetString(string tableName, string field, string content)
        {
            ConfigTable table = GetTable(tableName);

            if (table == null)
            {
                return string.Empty;
            }

            return table.GetString(field, content);
        }

        // 当前的表格
        private ConfigTable currentTable;
        /// <summary>
        /// Tables keyed by formatted name. LoadTable adds or overwrites entries, and nothing in
        /// this class removes them.
        /// </summary>
        private readonly Dictionary<string, ConfigTable> tables = new Dictionary<string, ConfigTable>();
    };
}
