/*
 * Describes the schema of one config table: its name, the index of its key column, and its typed
 * columns in order. Columns are added one at a time from header text, and each type name is
 * matched against a static map built on first use. That map holds two type names for every
 * ColumnType except Unknown, and an unmatched name is logged and rejected. Lookups by column name
 * go through a dictionary and lookups by position through the list, and both report Unknown, or -1
 * for an index, when the column is absent.
 */
namespace ConfigTables
{
    /// <summary>
    /// 表格数据类型
    /// </summary>
    [SLua.CustomLuaClass]
    public sealed class DataTable
    {
        // 类型枚举
        public enum ColumnType : int
        {
            /// <summary>
            /// Unknown (0) is the failure result of every type lookup here. AddColumn rejects it,
            /// so no stored column ever has this type.
            /// </summary>
            Unknown = 0,  // 类型不明确
            Int = 1,
            Float = 2,
            String = 3,
            Bool = 4,
            Long = 5,
            Byte = 6,
            Short = 7,
            UInt = 8,
            ULong = 9,
            SByte = 10,
            UShort = 11
        };

        // 类型扩展定义
        public class Column
        {
            public string Name;
            public ColumnType ValueType;  // 类型
            /// <summary>
            /// Index is the number of columns that existed before this one was added, which is its
            /// position in the columns list.
            /// </summary>
            public int Index;     // 数据索引位置
        };

        private readonly string tableName;     // 表格名字
        /// <summary>
        /// Stored as given to the constructor, and GetKeyColumnIndex returns it unchanged.
        /// </summary>
        private readonly int keyIndex;  // 主键索引
        private readonly System.Collections.Generic.List<Column> columns;     // 字段类型列表
        private readonly System.Collections.Generic.Dictionary<string, Column> columnMap;  // 字段容器
        /// <summary>
        /// Shared by all tables and filled on the first ParseColumnType call. It cannot be
        /// readonly, because a static method assigns it.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ColumnType> columnTypeMap;  // 类型名称映射

        public DataTable(string name, string sourceName, int keyColumn, int columnCount)
        {
            // GetName returns this formatted name, and DataManager.GetTable compares against that
            // name for its cache.
            tableName = Game.Util.PathUtility.FormatPath(name, false);  // 表格名字
            keyIndex = keyColumn;                             // 主键索引
            // columnCount only presizes the list and the map. It does not limit how many columns
            // AddColumn accepts.
            columns = new System.Collections.Generic.List<Column>(columnCount);          // 字段类型列表
            columnMap = new System.Collections.Generic.Dictionary<string, Column>(columnCount);       // 字段容器
        }

        public bool AddColumn(string name, string typeName)
        {
            // 清除空白
            name = Game.Util.PathUtility.FormatPath(name, true);
            // The name is formatted with flag true and the type with false. The formatted type
            // text must then equal a map key exactly.
            typeName = Game.Util.PathUtility.FormatPath(typeName, false);

            var type = ParseColumnType(typeName);

            // An unknown type is logged with the table name, column name and type text, and false
            // is returned with nothing added.
            if (type == ColumnType.Unknown)
            {
                UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText31(), tableName, name, typeName));
                return false;
            }

            var column = new Column();
            column.Name = name;
            column.ValueType = type;
            column.Index = columns.Count;
            columns.Add(column);
            // A repeated column name makes Dictionary.Add throw ArgumentException after the column
            // has already been appended to the list.
            columnMap.Add(name, column);

            return true;
        }

        /// <summary>
        /// 获取表格的名字
        /// </summary>
        /// <returns>表格名字</returns>
        public string GetName()
        {
            return tableName;
        }

        /// <summary>
        /// 获取表格的主键索引位置
        /// </summary>
        /// <returns>主键索引位置</returns>
        public int GetKeyColumnIndex()
        {
            return keyIndex;
        }

        /// <summary>
        /// 获取字段的数量
        /// </summary>
        /// <returns>字段数量</returns>
        public int GetColumnCount()
        {
            return columns.Count;
        }

        /// <summary>
        /// 根据字段名称获取类型
        /// </summary>
        /// <param name="name">字段名称</param>
        /// <returns>字段类型</returns>
        public ColumnType GetColumnType(string name)
        {
            Column column;

            // A missing name gives Unknown, which here means the column is absent, since no stored
            // column has that type.
            if (columnMap.TryGetValue(name, out column))
            {
                return column.ValueType;
            }
            return ColumnType.Unknown;
        }

        /// <summary>
        /// 根据字段索引位置获取类型
        /// </summary>
        /// <param name="index">索引的位置</param>
        /// <returns>字段类型</returns>
        public ColumnType GetColumnTypeAt(int index)
        {
            // An out-of-range index gives Unknown instead of throwing.
            if (index >= 0 && index < columns.Count)
            {
                return columns[index].ValueType;
            }

            return ColumnType.Unknown;
        }

        /// <summary>
        /// 根据字段的名称来获取索引
        /// </summary>
        /// <param name="name">字段的名称</param>
        /// <returns>字段的索引位置，如果不存在则返回 -1</returns>
        public int GetColumnIndex(string name)
        {
            Column column;

            if (columnMap.TryGetValue(name, out column))
            {
                return column.Index;
            }

            return -1;
        }

        private static ColumnType ParseColumnType(string typeName)
        {
            // A null type text returns Unknown before the map is touched, because TryGetValue
            // throws on a null key.
            if (typeName == null)
            {
                return ColumnType.Unknown;
            }

            // The map is filled in a local variable and assigned to the static field only once
            // complete.
            if (columnTypeMap == null)
            {
                // Capacity 22 matches the entries below: two type names for each of the 11 kinds
                // other than Unknown.
                var map = new System.Collections.Generic.Dictionary<string, ColumnType>(22);
                map.Add(Localization.StringTable.GetText32(), ColumnType.Int);
                map.Add(Localization.StringTable.GetText33(), ColumnType.Int);
                map.Add(Localization.StringTable.GetText34(), ColumnType.Float);
                map.Add(Localization.StringTable.GetText35(), ColumnType.Float);
                map.Add(Localization.StringTable.GetText36(), ColumnType.String);
                map.Add(Localization.StringTable.GetText37(), ColumnType.String);
                map.Add(Localization.StringTable.GetText38(), ColumnType.Bool);
                map.Add(Localization.StringTable.GetText39(), ColumnType.Bool);
                map.Add(Localization.StringTable.GetText40(), ColumnType.Long);
                map.Add(Localization.StringTable.GetText41(), ColumnType.Long);
                map.Add(Localization.StringTable.GetText42(), ColumnType.Byte);
                map.Add(Localization.StringTable.GetText43(), ColumnType.Byte);
                map.Add(Localization.StringTable.GetText44(), ColumnType.Short);
                map.Add(Localization.StringTable.GetText45(), ColumnType.Short);
                map.Add(Localization.StringTable.GetText46(), ColumnType.UInt);
                map.Add(Localization.StringTable.GetText47(), ColumnType.UInt);
                map.Add(Localization.StringTable.GetText48(), ColumnType.ULong);
                map.Add(Localization.StringTable.GetText49(), ColumnType.ULong);
                map.Add(Localization.StringTable.GetText50(), ColumnType.SByte);
                map.Add(Localization.StringTable.GetText51(), ColumnType.SByte);
                map.Add(Localization.StringTable.GetText52(), ColumnType.UShort);
                map.Add(Localization.StringTable.GetText53(), ColumnType.UShort);
                columnTypeMap = map;
            }

            ColumnType type;

            if (columnTypeMap.TryGetValue(typeName, out type))
            {
                return type;
            }
            return ColumnType.Unknown;  // 未知类型
        }
    };
}
