/*
 * Exposes three static members of Game.Core.LanguageManager under the Lua name "Language", each
 * reading straight from the Lua stack without a self object.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for Game.Core.LanguageManager: the language index and the text of an id.
/// </summary>
public class Lua_Language : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int dpt_s(IntPtr l) {
		try {
			Game.Core.LanguageManager.dpt();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLanguageIndex_s(IntPtr l) {
		try {
			System.Int32 ret=Game.Core.LanguageManager.GetLanguageIndex();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int dpu_s(IntPtr l) {
		try {
			System.Int32 a1;
			// The id is read from slot 1 as an Int32 because a static function has no self in
			// front of it, and the matching string is pushed as the only result.
			checkType(l,1,out a1);
			System.String ret=Game.Core.LanguageManager.dpu(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"Language");
		addMember(l,dpt_s);
		addMember(l,GetLanguageIndex_s);
		addMember(l,dpu_s);
		createTypeMetatable(l,null, typeof(Game.Core.LanguageManager));
	}
}
