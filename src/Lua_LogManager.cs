/*
 * The choice between getting and setting rests on lua_gettop, the count of values on the stack.
 * Any count other than 0 or 1 raises a Lua error built from
 * Localization.StringTable.WrongArgumentCountMessage, and an exception in either branch becomes a
 * Lua error carrying its full text. All five switches use identical code and differ only in the
 * LogManager method they call.
 */
using System;

/// <summary>
/// Exposes the switches of ConfigTables.LogManager to Lua as "ConfigTables.LogManager". Each is one
/// static function: called with no argument it returns the switch, called with a boolean it sets it.
/// </summary>
public class Lua_LogManager : SLua.LuaObject {
	/// <summary>
	/// Holds no state; every member is static.
	/// </summary>
	public Lua_LogManager() {
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int LogEnabled_s(IntPtr l) {
		try {
			// Worked call: ConfigTables.LogManager.LogEnabled(true) leaves one value, so argc is 1
			// and the setter runs. Writing it with a colon puts the type table in front, so argc
			// becomes 2 and the call fails with the wrong-count message.
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			if(argc==0){
				var ret=ConfigTables.LogManager.LogEnabled();
				SLua.LuaObject.pushValue(l,ret);
				return 1;
			}
			else if(argc==1){
				System.Boolean a1;
				// The value is read from slot 1, not 2, because a static function has no self in
				// front of its argument.
				SLua.LuaObject.checkType(l,1,out a1);
				ConfigTables.LogManager.LogEnabled(a1);
				return 0;
			}
			LuaInterface.LuaDLL.luaL_error(l,Localization.StringTable.WrongArgumentCountMessage());
			// The explicit return 0 keeps the C# method well formed after the error call, and no
			// values are pushed on this path.
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int WarningEnabled_s(IntPtr l) {
		try {
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			if(argc==0){
				var ret=ConfigTables.LogManager.WarningEnabled();
				SLua.LuaObject.pushValue(l,ret);
				return 1;
			}
			else if(argc==1){
				System.Boolean a1;
				SLua.LuaObject.checkType(l,1,out a1);
				ConfigTables.LogManager.WarningEnabled(a1);
				return 0;
			}
			LuaInterface.LuaDLL.luaL_error(l,Localization.StringTable.WrongArgumentCountMessage());
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ErrorEnabled_s(IntPtr l) {
		try {
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			if(argc==0){
				var ret=ConfigTables.LogManager.ErrorEnabled();
				SLua.LuaObject.pushValue(l,ret);
				return 1;
			}
			else if(argc==1){
				System.Boolean a1;
				SLua.LuaObject.checkType(l,1,out a1);
				ConfigTables.LogManager.ErrorEnabled(a1);
				return 0;
			}
			LuaInterface.LuaDLL.luaL_error(l,Localization.StringTable.WrongArgumentCountMessage());
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int ExceptionEnabled_s(IntPtr l) {
		try {
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			if(argc==0){
				var ret=ConfigTables.LogManager.ExceptionEnabled();
				SLua.LuaObject.pushValue(l,ret);
				return 1;
			}
			else if(argc==1){
				System.Boolean a1;
				SLua.LuaObject.checkType(l,1,out a1);
				ConfigTables.LogManager.ExceptionEnabled(a1);
				return 0;
			}
			LuaInterface.LuaDLL.luaL_error(l,Localization.StringTable.WrongArgumentCountMessage());
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int CaptureLogs_s(IntPtr l) {
		try {
			int argc = LuaInterface.LuaDLL.lua_gettop(l);
			if(argc==0){
				// CaptureLogs follows the same count rules, so CaptureLogs() returns the current
				// flag and CaptureLogs(x, y) raises the wrong-count error.
				var ret=ConfigTables.LogManager.CaptureLogs();
				SLua.LuaObject.pushValue(l,ret);
				return 1;
			}
			else if(argc==1){
				System.Boolean a1;
				SLua.LuaObject.checkType(l,1,out a1);
				ConfigTables.LogManager.CaptureLogs(a1);
				return 0;
			}
			LuaInterface.LuaDLL.luaL_error(l,Localization.StringTable.WrongArgumentCountMessage());
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"ConfigTables.LogManager");
		SLua.LuaObject.addMember(l,LogEnabled_s);
		SLua.LuaObject.addMember(l,WarningEnabled_s);
		SLua.LuaObject.addMember(l,ErrorEnabled_s);
		SLua.LuaObject.addMember(l,ExceptionEnabled_s);
		SLua.LuaObject.addMember(l,CaptureLogs_s);
		SLua.LuaObject.createTypeMetatable(l,null,typeof(ConfigTables.LogManager));
	}
}
