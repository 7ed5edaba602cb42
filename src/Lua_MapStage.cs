/*
 * Exposes MapStage to Lua with a parameterless constructor and the read-write fields index and
 * position. Getters push the field of the instance in slot 1, and setters assign the value read
 * from slot 2.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for MapStage, one stage entry of a map.
/// </summary>
public class Lua_MapStage : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Lua arguments are never read. MapStage(...) called with any values still builds a
			// default instance, whose fields are then set through the index and position setters.
			MapStage o=new MapStage();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_index(IntPtr l) {
		try {
			MapStage self=(MapStage)checkSelf(l);
			pushValue(l,self.index);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_index(IntPtr l) {
		try {
			MapStage self=(MapStage)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.index=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_position(IntPtr l) {
		try {
			MapStage self=(MapStage)checkSelf(l);
			pushValue(l,self.position);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_position(IntPtr l) {
		try {
			MapStage self=(MapStage)checkSelf(l);
			UnityEngine.Vector2 v;
			// position is a Vector2. checkType converts the Lua value in slot 2, and a value it
			// rejects ends as a Lua error through the catch below.
			checkType(l,2,out v);
			self.position=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MapStage");
		addMember(l,"index",get_index,set_index,true);
		addMember(l,"position",get_position,set_position,true);
		// Passing constructor here is what makes MapStage() callable from Lua. No base type is
		// given.
		createTypeMetatable(l,constructor, typeof(MapStage));
	}
}
