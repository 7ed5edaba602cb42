/*
 * Turns one tab-separated line into a row, either by parsing each field into a boxed value array
 * or by writing fields, by position, into the public properties of a target object. TryLoadLine
 * picks the path: with a target it fills properties and parses the array too only when the
 * property count differs from the column count; without a target it only parses. GetValue reads
 * the array when it exists and otherwise the target's property getters.
 */
using System;
using System.Reflection;
using System.Globalization;
namespace ConfigTables
{
	[SLua.CustomLuaClass]
	public class ConfigRow
	{
		private object[] values;
		private readonly object target;
		private int rowId;
		public ConfigRow(object target)
		{
			// -1 marks a row whose key has not been read yet; both parsing methods overwrite it
			// from the key column.
			this.RowId = -1;
			this.values = null;
			this.target = target;
		}
		public int RowId
		{
			get
			{
				return this.rowId;
			}
			protected set
			{
				this.rowId = value;
			}
		}
		public object[] GetValues()
		{
			return this.values;
		}
		public object GetTarget()
		{
			return this.target;
		}
		/// <summary>
		/// Out-of-range indexes, negatives included, give null in both branches. With no value
		/// array, index 2 reads the third property in the target's GetProperties result.
		/// </summary>
		public object GetValue(int index)
		{
			if (this.values != null)
			{
				if (index < 0 || index >= this.values.Length)
				{
					return null;
				}
				return this.values[index];
			}
			else
			{
				if (this.target != null)
				{
					PropertyInfo[] array = this.target.GetType().GetProperties();
					if (index < 0 || index >= array.Length)
					{
						return null;
					}
					return array[index].GetGetMethod().Invoke(this.target, null);
				}
				return null;
			}
		}
		/// <summary>
		/// Example: a target with 4 properties and a 6-column table gets properties 0 to 3 set,
		/// then all 6 columns parsed into the array; with 6 properties, values stays null.
		/// </summary>
		public bool TryLoadLine(string line, DataTable table)
		{
			if (this.target != null)
			{
				if (!this.ApplyToProperties(line, table))
				{
					return false;
				}
				PropertyInfo[] array = this.target.GetType().GetProperties();
				if (array.Length != table.GetColumnCount())
				{
					if (!this.ParseValues(line, table))
					{
						return false;
					}
				}
			}
			else if (!this.ParseValues(line, table))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Splits on tabs only. A non-integer key makes Convert.ToInt32 throw out of this method,
		/// which LoadRows in ConfigTable catches.
		/// </summary>
		public bool ParseValues(string line, DataTable table)
		{
			string[] array = line.Split(new char[]
			{
				'\t'
			});
			int num = table.GetKeyColumnIndex();
			if (num >= array.Length)
			{
				UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText23(), table.GetName(), num));
				return false;
			}
			int num2 = table.GetColumnCount();
			// Sized to the column count before parsing, so a line with 3 fields on a 5-column
			// table leaves cells 3 and 4 null.
			this.values = new object[num2];
			this.RowId = Convert.ToInt32(array[num]);
			for (int i = 0; i < num2; i++)
			{
				if (i >= array.Length)
				{
					break;
				}
				try
				{
					switch (table.GetColumnTypeAt(i))
					{
					case DataTable.ColumnType.Bool:
						// "0" gives false, "2" gives true, and "true" throws FormatException,
						// which the catch turns into a false result.
						this.values[i] = (int.Parse(array[i]) != 0);
						break;
					case DataTable.ColumnType.Int:
						this.values[i] = int.Parse(array[i]);
						break;
					case DataTable.ColumnType.UInt:
						this.values[i] = uint.Parse(array[i]);
						break;
					case DataTable.ColumnType.Short:
						this.values[i] = short.Parse(array[i]);
						break;
					case DataTable.ColumnType.UShort:
						this.values[i] = ushort.Parse(array[i]);
						break;
					case DataTable.ColumnType.Byte:
						// Out-of-range text such as "300" throws OverflowException, caught below
						// like any format error.
						this.values[i] = byte.Parse(array[i]);
						break;
					case DataTable.ColumnType.SByte:
						this.values[i] = sbyte.Parse(array[i]);
						break;
					case DataTable.ColumnType.Long:
						this.values[i] = long.Parse(array[i]);
						break;
					case DataTable.ColumnType.ULong:
						this.values[i] = ulong.Parse(array[i]);
						break;
					case DataTable.ColumnType.Float:
						// Only Float parses with InvariantCulture, so "1.5" reads the same under
						// every locale.
						this.values[i] = float.Parse(array[i], CultureInfo.InvariantCulture);
						break;
					case DataTable.ColumnType.String:
						this.values[i] = Game.Util.PathUtility.FormatPath(array[i].Trim(), true);
						break;
					}
				}
				catch (SystemException ex)
				{
					UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText24(), new object[]
					{
						table.GetName(),
						this.RowId,
						i,
						table.GetColumnTypeAt(i).ToString(),
						array[i]
					}));
					UnityEngine.Debug.LogException(ex);
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Stricter than ParseValues: the line needs at least as many fields as columns, and the
		/// target between one and that many properties. Property i receives column i.
		/// </summary>
		public bool ApplyToProperties(string line, DataTable table)
		{
			string[] array = line.Split(new char[]
			{
				'\t'
			});
			int num = table.GetKeyColumnIndex();
			if (num >= array.Length)
			{
				UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText25(), table.GetName(), num));
				return false;
			}
			this.RowId = Convert.ToInt32(array[num]);
			if (array.Length < table.GetColumnCount())
			{
				UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText26(), table.GetName(), this.RowId));
				return false;
			}
			int num2 = table.GetColumnCount();
			PropertyInfo[] array2 = this.target.GetType().GetProperties();
			if (array2 == null || array2.Length == 0)
			{
				UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText27(), table.GetName(), table.GetColumnCount()));
				return false;
			}
			if (num2 < array2.Length)
			{
				UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText28(), table.GetName(), num2, array2.Length));
				return false;
			}
			for (int i = 0; i < array2.Length; i++)
			{
				if (i >= line.Length)
				{
					break;
				}
				try
				{
					switch (table.GetColumnTypeAt(i))
					{
					case DataTable.ColumnType.Bool:
						// SetValue throws ArgumentException when the property type cannot take the
						// parsed value; that ends the load with false.
						array2[i].SetValue(this.target, int.Parse(array[i]) != 0, null);
						break;
					case DataTable.ColumnType.Int:
						array2[i].SetValue(this.target, int.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.UInt:
						array2[i].SetValue(this.target, uint.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.Short:
						array2[i].SetValue(this.target, short.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.UShort:
						array2[i].SetValue(this.target, ushort.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.Byte:
						array2[i].SetValue(this.target, byte.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.SByte:
						array2[i].SetValue(this.target, sbyte.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.Long:
						array2[i].SetValue(this.target, long.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.ULong:
						array2[i].SetValue(this.target, ulong.Parse(array[i]), null);
						break;
					case DataTable.ColumnType.Float:
						array2[i].SetValue(this.target, float.Parse(array[i], CultureInfo.InvariantCulture), null);
						break;
					case DataTable.ColumnType.String:
						array2[i].SetValue(this.target, Game.Util.PathUtility.FormatPath(array[i].Trim(), true), null);
						break;
					}
				}
				catch (SystemException ex)
				{
					UnityEngine.Debug.LogError(string.Format(Localization.StringTable.GetText29(), new object[]
					{
						table.GetName(),
						this.RowId,
						i,
						table.GetColumnTypeAt(i).ToString(),
						array[i]
					}));
					UnityEngine.Debug.LogException(ex);
					return false;
				}
			}
			return true;
		}
	}
}
