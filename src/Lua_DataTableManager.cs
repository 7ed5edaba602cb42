/*
 * Exposes the ConfigTables.DataManager configuration store to Lua through SLua as the type
 * "u.bo.DataTableManager". Each static wrapper reads its arguments from the Lua stack, with slot 1
 * as the DataManager itself and later slots as the table name, row id and column. It calls the
 * matching DataManager method and pushes the result, returning how many values Lua receives.
 * GetData dispatches on the argument count, and then on the column type found in the table schema,
 * to pick one of its typed TryGet calls. reg must run against a Lua state to create the type
 * table; after that, Lua code reaches the store through the Instance property.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Holds only static callbacks; the instance constructor sets up no state, and every method works
/// purely on the Lua stack passed in.
/// </summary>
public class Lua_DataTableManager : SLua.LuaObject {
	public Lua_DataTableManager() {
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetTable(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			ConfigTables.ConfigTable o = self.GetTable(a1);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetRowData(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			int a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			System.Object o = self.GetRecord(a1,a2);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Whether the cell that GetData's three keys name (table, id, column) has one of the given
	/// column types (Unknown for a missing table or column): the cell's type picks the overload.
	/// </summary>
	static bool isColumn(IntPtr l, params ConfigTables.DataTable.ColumnType[] types) {
		// Slot 3, the row id, is never read, so the chosen branch depends only on the table and
		// column, never on the row. Each call repeats the table lookup and the schema lookup.
		string name;
		SLua.LuaObject.checkType(l, 2, out name);
		string column;
		SLua.LuaObject.checkType(l, 4, out column);
		ConfigTables.ConfigTable table = ((ConfigTables.DataManager)SLua.LuaObject.checkSelf(l)).GetTable(name);
		// When GetTable returns null, the type is set to Unknown without touching a schema.
		ConfigTables.DataTable.ColumnType type = table == null ? ConfigTables.DataTable.ColumnType.Unknown : table.GetSchema().GetColumnTypeAt(table.GetSchema().GetColumnIndex(column));
		// Array.IndexOf over the params array is true when the cell's type equals any one of the
		// listed values.
		return Array.IndexOf(types, type) >= 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetData(IntPtr l) {
		try {
			int n = LuaInterface.LuaDLL.lua_gettop(l);
			if (n == 2) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				// Returns the whole table as one dictionary keyed by the int row id.
				Dictionary<int,ConfigTables.ConfigRow> o = self.GetRecords(a1);
				SLua.LuaObject.pushValue(l, o);
				return 1;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Long, ConfigTables.DataTable.ColumnType.Unknown)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				Int64 o;
				bool ret = self.TryGetLong(a1,a2,a3, out o);
				// The flag is pushed before the value, so Lua receives (ok, value) in that order.
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.SByte)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				SByte o;
				bool ret = self.TryGetSByte(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.ULong)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				UInt64 o;
				bool ret = self.TryGetULong(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.String)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				string o;
				bool ret = self.TryGetString(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Float)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				float o;
				bool ret = self.TryGetFloat(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Byte)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				Byte o;
				bool ret = self.TryGetByte(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Int)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				Int32 o;
				bool ret = self.TryGetInt(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Bool)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				Boolean o;
				bool ret = self.TryGetBool(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.UInt)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				UInt32 o;
				bool ret = self.TryGetUInt(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.UShort)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				UInt16 o;
				bool ret = self.TryGetUShort(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			else if (SLua.LuaObject.matchType(l, n, 2, typeof(string), typeof(string), typeof(string), typeof(SLua.LuaOut)) && isColumn(l, ConfigTables.DataTable.ColumnType.Short)) {
				ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
				string a1;
				SLua.LuaObject.checkType(l, 2, out a1);
				string a2;
				SLua.LuaObject.checkType(l, 3, out a2);
				string a3;
				SLua.LuaObject.checkType(l, 4, out a3);
				Int16 o;
				bool ret = self.TryGetShort(a1,a2,a3, out o);
				SLua.LuaObject.pushValue(l, ret);
				SLua.LuaObject.pushValue(l, o);
				return 2;
			}
			// Reached when the argument shape matches neither form, or when the column type is
			// none of the types that the branches list.
			LuaInterface.LuaDLL.luaL_error(l, "No matched override function GetData to call");
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataBool(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			bool o = self.HasField(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataInt(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.Int32 o = self.GetInt(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataUInt(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.UInt32 o = self.GetUInt(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataShort(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.Int16 o = self.GetShort(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataUShort(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.UInt16 o = self.GetUShort(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataByte(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.Byte o = self.GetByte(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataSByte(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.SByte o = self.GetSByte(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataLong(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.Int64 o = self.GetLong(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataULong(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.UInt64 o = self.GetULong(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataFloat(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.Single o = self.GetFloat(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int GetDataString(IntPtr l) {
		try {
			ConfigTables.DataManager self = (ConfigTables.DataManager)SLua.LuaObject.checkSelf(l);
			string a1;
			SLua.LuaObject.checkType(l, 2, out a1);
			string a2;
			SLua.LuaObject.checkType(l, 3, out a2);
			string a3;
			SLua.LuaObject.checkType(l, 4, out a3);
			System.String o = self.GetString(a1,a2,a3);
			SLua.LuaObject.pushValue(l, o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,ConfigTables.DataManager.Instance);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The members are added to the table that getTypeTable opens, and createTypeMetatable
	/// completes the registration, so any new member must be added between those two calls.
	/// </summary>
	static public void reg(IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"u.bo.DataTableManager");
		SLua.LuaObject.addMember(l, GetTable);
		SLua.LuaObject.addMember(l, GetRowData);
		SLua.LuaObject.addMember(l, GetData);
		SLua.LuaObject.addMember(l, GetDataBool);
		SLua.LuaObject.addMember(l, GetDataInt);
		SLua.LuaObject.addMember(l, GetDataUInt);
		SLua.LuaObject.addMember(l, GetDataShort);
		SLua.LuaObject.addMember(l, GetDataUShort);
		SLua.LuaObject.addMember(l, GetDataByte);
		SLua.LuaObject.addMember(l, GetDataSByte);
		SLua.LuaObject.addMember(l, GetDataLong);
		SLua.LuaObject.addMember(l, GetDataULong);
		SLua.LuaObject.addMember(l, GetDataFloat);
		SLua.LuaObject.addMember(l, GetDataString);
		// Instance is registered with a getter and a null setter, so Lua can read it but cannot
		// assign it; the false flag registers it as a static member.
		SLua.LuaObject.addMember(l,"Instance",get_Instance,null,false);
		// Passing null as the constructor means Lua cannot create a DataManager; it reaches one
		// only through Instance.
		SLua.LuaObject.createTypeMetatable(l,null, typeof(ConfigTables.DataManager));
	}
}
