/*
 * Exposes ConfigTables.ConfigRow to Lua under the registered name u.bo.Row. A row is built from
 * one object argument. Scripts can read its values whole or by index, get its target, and run
 * three loaders. Each loader takes a line string and a ConfigTables.DataTable and returns a
 * Boolean result. RowId is registered with a getter only.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for ConfigTables.ConfigRow, one parsed line of a config table. RowId is read-only
/// to scripts, as its setter is not public.
/// </summary>
public class Lua_Row : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			System.Object a1;
			// The first constructor argument is in slot 2, not slot 1. Row(x) is dispatched with
			// the type table in slot 1, so x arrives in slot 2.
			checkType(l,2,out a1);
			ConfigTables.ConfigRow o=new ConfigTables.ConfigRow(a1);
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetValues(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.Object[] ret=self.GetValues();
			// The whole array is pushed as one value, so the script gets a single result, not one
			// result per element.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTarget(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.Object ret=self.GetTarget();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetValue(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.Int32 a1;
			// The index from slot 2 is passed to GetValue unchanged; this binding applies no shift
			// between 0-based and 1-based indexing.
			checkType(l,2,out a1);
			System.Object ret=self.GetValue(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryLoadLine(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.String a1;
			// TryLoadLine, ParseValues and ApplyToProperties share one shape: a line string in
			// slot 2, a DataTable in slot 3, and a Boolean pushed back as the one result.
			checkType(l,2,out a1);
			ConfigTables.DataTable a2;
			checkType(l,3,out a2);
			System.Boolean ret=self.TryLoadLine(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ParseValues(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			ConfigTables.DataTable a2;
			checkType(l,3,out a2);
			System.Boolean ret=self.ParseValues(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ApplyToProperties(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			ConfigTables.DataTable a2;
			checkType(l,3,out a2);
			System.Boolean ret=self.ApplyToProperties(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_RowId(IntPtr l) {
		try {
			ConfigTables.ConfigRow self=(ConfigTables.ConfigRow)checkSelf(l);
			pushValue(l,self.RowId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"u.bo.Row");
		addMember(l,GetValues);
		addMember(l,GetTarget);
		addMember(l,GetValue);
		addMember(l,TryLoadLine);
		addMember(l,ParseValues);
		addMember(l,ApplyToProperties);
		// The setter is null, so scripts can read row.RowId but have nothing to call to assign it.
		addMember(l,"RowId",get_RowId,null,true);
		createTypeMetatable(l,constructor, typeof(ConfigTables.ConfigRow));
	}
}
