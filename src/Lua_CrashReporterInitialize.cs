/*
 * Lets Lua call the static CrashReporterInitialize.SetUserInfo with one string; the type's
 * metatable chains to MonoBehaviour.
 */
using SLua;
using LuaInterface;
using System;

public class Lua_CrashReporterInitialize : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetUserInfo_s(IntPtr l) {
		try {
			string a1;
			// With no self on a static call, the string is in slot 1.
			checkType(l,1,out a1);
			CrashReporterInitialize.SetUserInfo(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CrashReporterInitialize");
		addMember(l,SetUserInfo_s);
		createTypeMetatable(l,null,typeof(CrashReporterInitialize),typeof(UnityEngine.MonoBehaviour));
	}
}
