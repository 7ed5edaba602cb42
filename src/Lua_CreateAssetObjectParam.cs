/*
 * Binds TaggedSpawnRequest to Lua under the name CreateAssetObjectParam, with a no-argument
 * constructor and one read-write property, packPath, which reads and writes the Tag field.
 */
using SLua;
using LuaInterface;
using System;
using App.Clicks;
using Game.Core;

public class Lua_CreateAssetObjectParam : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			TaggedSpawnRequest o;
			o=new TaggedSpawnRequest();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_packPath(IntPtr l) {
		try {
			TaggedSpawnRequest self=(TaggedSpawnRequest)checkSelf(l);
			pushValue(l,self.Tag);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_packPath(IntPtr l) {
		try {
			TaggedSpawnRequest self=(TaggedSpawnRequest)checkSelf(l);
			string v;
			// The new value sits in slot 2, after the object in slot 1.
			checkType(l,2,out v);
			self.Tag=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CreateAssetObjectParam");
		addMember(l,"packPath",get_packPath,set_packPath,true);
		// SpawnRequest is named as the base type so members bound for it can be looked up on this
		// type too.
		createTypeMetatable(l,constructor,typeof(TaggedSpawnRequest),typeof(SpawnRequest));
	}
}
