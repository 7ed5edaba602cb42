/*
 * Holds the parsed rows of one DataTable keyed by row id and answers typed lookups by id string
 * and column name. LoadRows must run first: it makes one ConfigRow per data line through
 * DataTables.CreateWrapper and lets each row parse itself against the shared schema. Lookups go
 * through a one-entry cache of the last row found, then the dictionary, then ConfigRow.GetValue.
 * Each typed getter returns the cell only when the schema declares that exact column type, and a
 * fixed default otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace ConfigTables
{
	[SLua.CustomLuaClass]
	public sealed class ConfigTable
	{
		/// <summary>
		/// Schema shared by every row; rows read column count, key column and column types from it
		/// while parsing.
		/// </summary>
		private readonly DataTable table;
		private readonly Dictionary<int, ConfigRow> rows;
		/// <summary>
		/// Last row found by GetTarget or GetRow, checked by RowId before the dictionary; LoadRows
		/// clears it so no row from an earlier load is returned.
		/// </summary>
		private ConfigRow cachedRow;
		public ConfigTable(DataTable table)
		{
			this.table = table;
			this.rows = new Dictionary<int, ConfigRow>();
		}
		internal void LoadRows(string[] lines)
		{
			// Reloading replaces all rows instead of merging.
			this.rows.Clear();
			this.cachedRow = null;
			// Starts at index 3, so the first three lines are never parsed as rows.
			for (int i = 3; i < lines.Length; i++)
			{
				ConfigRow row = DataTables.CreateWrapper(this.table.GetName());
				// A null wrapper stops the whole load, keeping only the rows read so far.
				if (row == null)
				{
					break;
				}
				try
				{
					if (row.TryLoadLine(lines[i], this.table))
					{
						// Rows that fail to parse are dropped; a later line with the same id
						// replaces an earlier one.
						this.rows[row.RowId] = row;
					}
				}
				catch (Exception ex)
				{
					// Exceptions escaping the row, such as a non-numeric key, are logged with the
					// table name and raw line, and loading goes on with the next line.
					UnityEngine.Debug.LogErrorFormat(ex.Message + Localization.StringTable.GetText30(), new object[]
					{
						this.table.GetName(),
						lines[i]
					});
				}
			}
		}
		/// <summary>
		/// Returns null when the id is absent or maps to a null row; a hit updates the cache.
		/// </summary>
		public object GetTarget(int id)
		{
			if (this.cachedRow != null && this.cachedRow.RowId == id)
			{
				return this.cachedRow.GetTarget();
			}
			ConfigRow row;
			if (this.rows.TryGetValue(id, out row) && row != null)
			{
				this.cachedRow = row;
				return row.GetTarget();
			}
			return null;
		}
		/// <summary>
		/// Returns the live dictionary, so changes through it alter later lookups, though the
		/// cached row is not touched.
		/// </summary>
		public Dictionary<int, ConfigRow> GetRows()
		{
			return this.rows;
		}
		private ConfigRow GetRow(int id)
		{
			if (this.cachedRow != null && this.cachedRow.RowId == id)
			{
				return this.cachedRow;
			}
			ConfigRow result;
			if (this.rows.TryGetValue(id, out result))
			{
				// A null entry keeps the previous cached row while null is returned.
				this.cachedRow = (result ?? this.cachedRow);
				return result;
			}
			return null;
		}
		private object GetCellValue(string id, int column)
		{
			// Convert.ToInt32 throws on text that is not an integer; a negative id returns null
			// without touching the cache.
			int num = Convert.ToInt32(id);
			if (num < 0)
			{
				return null;
			}
			ConfigRow row = this.GetRow(num);
			if (row == null)
			{
				return null;
			}
			// A column index outside the row yields null here, which every typed getter treats as
			// a miss.
			return row.GetValue(column);
		}
		/// <summary>
		/// The type check guards the unboxing cast, which needs the boxed value's exact type, as
		/// ParseValues stores for each column type.
		/// </summary>
		public bool TryGetBool(string id, string column, out bool value)
		{
			value = false;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Bool)
			{
				value = (bool)obj;
				return true;
			}
			return false;
		}
		public bool TryGetInt(string id, string column, out int value)
		{
			// Signed types default to -1 and unsigned, float and bool to zero or false, so callers
			// should rely on the returned flag.
			value = -1;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Int)
			{
				value = (int)obj;
				return true;
			}
			return false;
		}
		public bool TryGetUInt(string id, string column, out uint value)
		{
			value = 0u;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.UInt)
			{
				value = (uint)obj;
				return true;
			}
			return false;
		}
		public bool TryGetShort(string id, string column, out short value)
		{
			value = -1;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Short)
			{
				value = (short)obj;
				return true;
			}
			return false;
		}
		public bool TryGetUShort(string id, string column, out ushort value)
		{
			value = 0;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.UShort)
			{
				value = (ushort)obj;
				return true;
			}
			return false;
		}
		public bool TryGetByte(string id, string column, out byte value)
		{
			value = 0;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Byte)
			{
				value = (byte)obj;
				return true;
			}
			return false;
		}
		public bool TryGetSByte(string id, string column, out sbyte value)
		{
			value = -1;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.SByte)
			{
				value = (sbyte)obj;
				return true;
			}
			return false;
		}
		public bool TryGetLong(string id, string column, out long value)
		{
			value = -1L;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Long)
			{
				value = (long)obj;
				return true;
			}
			return false;
		}
		public bool TryGetULong(string id, string column, out ulong value)
		{
			value = 0UL;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.ULong)
			{
				value = (ulong)obj;
				return true;
			}
			return false;
		}
		public bool TryGetFloat(string id, string column, out float value)
		{
			value = 0f;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Float)
			{
				value = (float)obj;
				return true;
			}
			return false;
		}
		public bool TryGetString(string id, string column, out string value)
		{
			// Strings default to empty, not null.
			value = string.Empty;
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.String)
			{
				value = (string)obj;
				return true;
			}
			return false;
		}
		/// <summary>
		/// These return the same defaults without a flag, so a stored -1 in an Int column looks
		/// like a missing row or a wrong column type.
		/// </summary>
		public bool GetBool(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Bool)
			{
				return (bool)obj;
			}
			return false;
		}
		public int GetInt(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Int)
			{
				return (int)obj;
			}
			return -1;
		}
		public uint GetUInt(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.UInt)
			{
				return (uint)obj;
			}
			return 0u;
		}
		public short GetShort(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Short)
			{
				return (short)obj;
			}
			return -1;
		}
		public ushort GetUShort(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.UShort)
			{
				return (ushort)obj;
			}
			return 0;
		}
		public byte GetByte(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Byte)
			{
				return (byte)obj;
			}
			return 0;
		}
		public sbyte GetSByte(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.SByte)
			{
				return (sbyte)obj;
			}
			return -1;
		}
		public long GetLong(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Long)
			{
				return (long)obj;
			}
			return -1L;
		}
		public ulong GetULong(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.ULong)
			{
				return (ulong)obj;
			}
			return 0UL;
		}
		public float GetFloat(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.Float)
			{
				return (float)obj;
			}
			return 0f;
		}
		public string GetString(string id, string column)
		{
			int num = this.table.GetColumnIndex(column);
			object obj = this.GetCellValue(id, num);
			if (obj != null && this.table.GetColumnTypeAt(num) == DataTable.ColumnType.String)
			{
				return (string)obj;
			}
			return string.Empty;
		}
		/// <summary>
		/// Returns the DataTable the rows were parsed against.
		/// </summary>
		public DataTable GetSchema()
		{
			return this.table;
		}
	}
}
