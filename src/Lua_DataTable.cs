/*
 * Wraps each public method of ConfigTables.DataTable as a Lua-callable function. Every wrapper
 * follows one pattern: read the arguments from the Lua stack by slot, call the C# method, push the
 * result and return how many values were pushed. Instance functions get the target object from
 * slot 1 through checkSelf, so their own arguments start at slot 2. Any exception becomes a Lua
 * error carrying the exception's full text. reg publishes all of them under the Lua name
 * "u.bo.DataTable".
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for ConfigTables.DataTable, a table's columns: names, types and the key column.
/// Column types reach scripts as their enum numbers.
/// </summary>
public class Lua_DataTable : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		// Slot 1 is not read here. The four constructor arguments come from slots 2 to 5 in order,
		// two strings then two integers, and the new object is the single value returned.
		try {
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			System.Int32 a4;
			checkType(l,5,out a4);
			ConfigTables.DataTable o=new ConfigTables.DataTable(a1,a2,a3,a4);
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// ToString includes the exception type, message and stack trace, so the Lua error
			// shows where the C# call failed.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddColumn(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Boolean ret=self.AddColumn(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetName(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.String ret=self.GetName();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetKeyColumnIndex(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.Int32 ret=self.GetKeyColumnIndex();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetColumnCount(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.Int32 ret=self.GetColumnCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetColumnType(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			ConfigTables.DataTable.ColumnType ret=self.GetColumnType(a1);
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetColumnTypeAt(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			ConfigTables.DataTable.ColumnType ret=self.GetColumnTypeAt(a1);
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetColumnIndex(IntPtr l) {
		try {
			ConfigTables.DataTable self=(ConfigTables.DataTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.Int32 ret=self.GetColumnIndex(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// getTypeTable opens the table for this Lua name, and each addMember registers a function
		// under its method name. createTypeMetatable then finishes the type with the constructor,
		// so members are added between these two calls.
		getTypeTable(l,"u.bo.DataTable");
		addMember(l,AddColumn);
		addMember(l,GetName);
		addMember(l,GetKeyColumnIndex);
		addMember(l,GetColumnCount);
		addMember(l,GetColumnType);
		addMember(l,GetColumnTypeAt);
		addMember(l,GetColumnIndex);
		createTypeMetatable(l,constructor, typeof(ConfigTables.DataTable));
	}
}
