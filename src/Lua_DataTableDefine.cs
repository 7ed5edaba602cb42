/*
 * Wraps ConfigTables.ConfigTable for Lua in the same read-call-push pattern: self from slot 1,
 * arguments from slot 2 onward, and any exception turned into a Lua error with the exception's
 * full text. The typed getters come in two families per value type. The Get functions take two
 * strings and return one value, while the TryGet functions take the same two strings and return
 * the C# boolean result first and the out value second. GetSchema returns a
 * ConfigTables.DataTable, the type Lua_DataTable binds, so a script can go from rows to column
 * metadata. reg publishes everything under "u.bo.DataTableDefine".
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for ConfigTables.ConfigTable, the rows of one loaded table with typed lookups by row
/// id and column name. A TryGet call returns two values: whether the cell was found, and the cell.
/// </summary>
public class Lua_DataTableDefine : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ConfigTables.DataTable a1;
			// A table is built from an existing ConfigTables.DataTable read from slot 2; slot 1 is
			// not read.
			checkType(l,2,out a1);
			ConfigTables.ConfigTable o=new ConfigTables.ConfigTable(a1);
			pushValue(l,o);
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
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			// The id here is an Int32, unlike the string pair used by the typed getters, and the
			// result goes through the object overload of pushValue.
			System.Object ret=self.GetTarget(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRows(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			// The dictionary is returned as one value; this wrapper does no per-row work.
			System.Collections.Generic.Dictionary<System.Int32,ConfigTables.ConfigRow> ret=self.GetRows();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetBool(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Boolean a3;
			// Worked call: ok, v = t:TryGetBool(a, b) puts t in slot 1, a in slot 2 and b in slot
			// 3. The C# boolean is pushed first and the out value second, so ok is the found flag
			// and v the cell. C# requires the callee to assign a3, so the second value is pushed
			// even when ret is false, and scripts must test ok before trusting v.
			System.Boolean ret=self.TryGetBool(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			// Returning 2 tells Lua that both pushed values are results, and the order of the two
			// pushes sets the order Lua receives them in.
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetInt(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			// This has the same two-result shape as TryGetBool, with an Int32 cell; for example, a
			// found cell of 50 arrives in Lua as true, 50.
			System.Boolean ret=self.TryGetInt(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetUInt(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt32 a3;
			// This is the unsigned variant of the same two-result pattern; only the C# type of the
			// out variable and the called method change.
			System.Boolean ret=self.TryGetUInt(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetShort(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int16 a3;
			// For an Int16 cell the Lua result is true followed by the number when found, and the
			// second value is still present on a miss.
			System.Boolean ret=self.TryGetShort(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetUShort(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt16 a3;
			System.Boolean ret=self.TryGetUShort(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetByte(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Byte a3;
			// The Byte and SByte variants return their results in the same order. Only the range
			// of the out type differs: 0 to 255 for Byte and -128 to 127 for SByte.
			System.Boolean ret=self.TryGetByte(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetSByte(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.SByte a3;
			System.Boolean ret=self.TryGetSByte(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetLong(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int64 a3;
			// Int64 and UInt64 cells go through pushValue like the narrower types, so whether a
			// large value survives unchanged depends on how the Lua side stores numbers.
			System.Boolean ret=self.TryGetLong(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetULong(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt64 a3;
			System.Boolean ret=self.TryGetULong(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetFloat(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Single a3;
			// The Single value is pushed as a Lua number, and the found flag still comes first.
			System.Boolean ret=self.TryGetFloat(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int TryGetString(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			// For strings the out variable is a reference, so when ret is false the second result
			// is whatever string or null TryGetString assigned.
			System.Boolean ret=self.TryGetString(a1,a2,out a3);
			pushValue(l,ret);
			pushValue(l,a3);
			return 2;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBool(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The Get family returns only the value and no found flag, so failure handling rests
			// on the called C# method; if it throws, the catch below turns that into a Lua error.
			System.Boolean ret=self.GetBool(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetInt(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int32 ret=self.GetInt(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetUInt(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt32 ret=self.GetUInt(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetShort(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			// The Int16 result is pushed as returned, and this wrapper adds no range or
			// missing-cell check of its own.
			System.Int16 ret=self.GetShort(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetUShort(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt16 ret=self.GetUShort(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetByte(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Byte ret=self.GetByte(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSByte(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.SByte ret=self.GetSByte(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLong(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Int64 ret=self.GetLong(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetULong(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.UInt64 ret=self.GetULong(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetFloat(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.Single ret=self.GetFloat(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetString(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String ret=self.GetString(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSchema(IntPtr l) {
		try {
			ConfigTables.ConfigTable self=(ConfigTables.ConfigTable)checkSelf(l);
			// The schema comes back as a ConfigTables.DataTable object, which Lua then uses
			// through the functions Lua_DataTable registers for that type.
			ConfigTables.DataTable ret=self.GetSchema();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// Each addMember uses the wrapper's method name as the Lua name. The constructor given to
		// createTypeMetatable runs when the type itself is called from Lua, and it expects a
		// DataTable as its argument.
		getTypeTable(l,"u.bo.DataTableDefine");
		addMember(l,GetTarget);
		addMember(l,GetRows);
		addMember(l,TryGetBool);
		addMember(l,TryGetInt);
		addMember(l,TryGetUInt);
		addMember(l,TryGetShort);
		addMember(l,TryGetUShort);
		addMember(l,TryGetByte);
		addMember(l,TryGetSByte);
		addMember(l,TryGetLong);
		addMember(l,TryGetULong);
		addMember(l,TryGetFloat);
		addMember(l,TryGetString);
		addMember(l,GetBool);
		addMember(l,GetInt);
		addMember(l,GetUInt);
		addMember(l,GetShort);
		addMember(l,GetUShort);
		addMember(l,GetByte);
		addMember(l,GetSByte);
		addMember(l,GetLong);
		addMember(l,GetULong);
		addMember(l,GetFloat);
		addMember(l,GetString);
		addMember(l,GetSchema);
		createTypeMetatable(l,constructor, typeof(ConfigTables.ConfigTable));
	}
}
