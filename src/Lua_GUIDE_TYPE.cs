/*
 * Publishes GUIDE_TYPE to Lua as named integers 0 to 7 plus GUIDE_MAX at 20, then pops the table
 * that getEnumTable pushed so the stack is balanced.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_GUIDE_TYPE : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"GUIDE_TYPE");
		addMember(l,0,"GUIDE_DRAG");
		addMember(l,1,"GUIDE_SWITCH");
		addMember(l,2,"GUIDE_DICESCROLL");
		addMember(l,3,"GUIDE_SHAKE");
		addMember(l,4,"GUIDE_2DCAMERA");
		addMember(l,5,"GUIDE_3DCAMERA");
		addMember(l,6,"GUIDE_RECTMASK");
		addMember(l,7,"GUIDE_DIRMASK");
		addMember(l,20,"GUIDE_MAX");
		LuaDLL.lua_pop(l, 1);
	}
}
