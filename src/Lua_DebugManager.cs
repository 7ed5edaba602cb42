/*
 * Exposes the ConfigTables.GameLog logger to Lua through SLua as the type "u.cd.DebugManager". The
 * static functions forward one message string to GameLog's Info, Warning, WarningFormat and Error
 * methods. Three properties read and write GameLog's static Enable switches for each level. reg
 * builds the type table, and Lua code can construct a GameLog through it.
 */
using System;

public class Lua_DebugManager : SLua.LuaObject {
	public Lua_DebugManager() {
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ConfigTables.GameLog o = new ConfigTables.GameLog();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DebugLog_s(IntPtr l) {
		try {
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ConfigTables.GameLog.Info(a1);
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DebugWarning_s(IntPtr l) {
		try {
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ConfigTables.GameLog.Warning(a1);
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DebugWarningFormat_s(IntPtr l) {
		try {
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ConfigTables.GameLog.WarningFormat(a1);
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int DebugError_s(IntPtr l) {
		try {
			string a1;
			SLua.LuaObject.checkType(l, 1, out a1);
			ConfigTables.GameLog.Error(a1);
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isAllowLog(IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,ConfigTables.GameLog.EnableInfo);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isAllowLog(IntPtr l) {
		try {
			bool v;
			SLua.LuaObject.checkType(l, 2, out v);
			ConfigTables.GameLog.EnableInfo = v;
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isAllowWarning(IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,ConfigTables.GameLog.EnableWarning);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isAllowWarning(IntPtr l) {
		try {
			bool v;
			SLua.LuaObject.checkType(l, 2, out v);
			ConfigTables.GameLog.EnableWarning = v;
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int get_isAllowError(IntPtr l) {
		try {
			SLua.LuaObject.pushValue(l,ConfigTables.GameLog.EnableError);
			return 1;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static public int set_isAllowError(IntPtr l) {
		try {
			bool v;
			SLua.LuaObject.checkType(l, 2, out v);
			ConfigTables.GameLog.EnableError = v;
			return 0;
		}catch(Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The three properties are registered with both a getter and a setter as static members, so
	/// Lua assignments change GameLog's global switches.
	/// </summary>
	static public void reg(IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"u.cd.DebugManager");
		SLua.LuaObject.addMember(l, DebugLog_s);
		SLua.LuaObject.addMember(l, DebugWarning_s);
		SLua.LuaObject.addMember(l, DebugWarningFormat_s);
		SLua.LuaObject.addMember(l, DebugError_s);
		SLua.LuaObject.addMember(l,"isAllowLog",get_isAllowLog,set_isAllowLog,false);
		SLua.LuaObject.addMember(l,"isAllowWarning",get_isAllowWarning,set_isAllowWarning,false);
		SLua.LuaObject.addMember(l,"isAllowError",get_isAllowError,set_isAllowError,false);
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(ConfigTables.GameLog));
	}
}
