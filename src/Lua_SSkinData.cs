/*
 * Exposes SSkinData to Lua through SLua in the same way: reg opens the type table, adds one
 * read-only instance getter per field, and then creates the metatable with a parameterless
 * constructor.
 */
using System;
using LuaInterface;
using SLua;
using UnityEngine;
public class Lua_SSkinData : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SSkinData o = new SSkinData();
			pushValue(l, o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkinId(IntPtr l) {
		try {
			// A receiver that is not an SSkinData makes the cast throw, and the catch reports it
			// as a Lua error.
			SSkinData self=(SSkinData)checkSelf(l);
			pushValue(l,self.SkinId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Icon(IntPtr l) {
		try {
			SSkinData self=(SSkinData)checkSelf(l);
			pushValue(l,self.Icon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PrefabName(IntPtr l) {
		try {
			SSkinData self=(SSkinData)checkSelf(l);
			pushValue(l,self.PrefabName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_SkinType(IntPtr l) {
		try {
			SSkinData self=(SSkinData)checkSelf(l);
			pushValue(l,self.SkinType);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NameId(IntPtr l) {
		try {
			SSkinData self=(SSkinData)checkSelf(l);
			pushValue(l,self.NameId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SLua.SSkinData");
		addMember(l,"SkinId",get_SkinId,null,true);
		addMember(l,"Icon",get_Icon,null,true);
		addMember(l,"PrefabName",get_PrefabName,null,true);
		addMember(l,"SkinType",get_SkinType,null,true);
		addMember(l,"NameId",get_NameId,null,true);
		// Called last so that all five members are already in the table when the metatable is
		// created.
		createTypeMetatable(l,constructor, typeof(SSkinData));
	}
}
