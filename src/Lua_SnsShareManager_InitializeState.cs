/*
 * Publishes three named integer constants, 0 to 2, as a Lua enum table, then pops that table off
 * the stack.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SnsShareManager_InitializeState : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"ScriptMain.SnsShareManager.InitializeState");
		addMember(l,0,"FLAG_NONE");
		addMember(l,1,"FLAG_START");
		addMember(l,2,"FLAG_ING");
		LuaDLL.lua_pop(l, 1);
	}
}
