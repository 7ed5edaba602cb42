/*
 * Exposes CardDataLoader.GetAllCardData to Lua as the static function GetBaseCardData_s, pushing
 * the whole SBaseCardData list as one result; no constructor is registered.
 */
using SLua;
using LuaInterface;
using System;
using Game.Core;

public class Lua_CreateCardData : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBaseCardData_s(IntPtr l) {
		try {
			System.Collections.Generic.List<SBaseCardData> ret=CardDataLoader.GetAllCardData();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CreateCardData");
		addMember(l,GetBaseCardData_s);
		createTypeMetatable(l,null,typeof(CardDataLoader));
	}
}
