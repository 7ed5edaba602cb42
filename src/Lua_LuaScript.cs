using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for App.LuaTableHandle, the handle of a Lua module (UIScript and ScriptTrigger keep
/// theirs as their script). It has no public members: Lua only passes handles around.
/// </summary>
public class Lua_LuaScript : LuaObject {
	public Lua_LuaScript() {}

	static public void reg(IntPtr l) {
		getTypeTable(l,"LuaScript");
		createTypeMetatable(l,null, typeof(App.LuaTableHandle));
	}
}
