/*
 * Binds SpawnRequest to Lua under the name CreateObjectParam, so scripts can build one with the
 * no-argument constructor and fill in its name, position, rotation, pool index and load callback.
 * Two Lua names differ from the fields: PrefabName maps to Name and assetType to PoolIndex. Every
 * accessor reads the object from slot 1 and any new value from slot 2.
 */
using SLua;
using LuaInterface;
using System;
using Game.Core;

public class Lua_CreateObjectParam : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SpawnRequest o;
			o=new SpawnRequest();
			pushValue(l,o);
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
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			pushValue(l,self.Name);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PrefabName(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.Name=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Callback(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			Callbacks.AssetLoadCallback v;
			// checkDelegate turns the Lua value in slot 2 into an AssetLoadCallback and returns an
			// op code: 0 replaces the current callback, 1 adds v to the invocation list, and 2
			// removes it; any other code leaves Callback unchanged.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.Callback=v;
			else if(op==1) self.Callback+=v;
			else if(op==2) self.Callback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Position(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			pushValue(l,self.Position);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Position(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			UnityEngine.Vector3 v;
			// Vector3 is a value type, so the request keeps its own copy of what was read from
			// slot 2.
			checkType(l,2,out v);
			self.Position=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Rotation(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			pushValue(l,self.Rotation);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_Rotation(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			UnityEngine.Quaternion v;
			checkType(l,2,out v);
			self.Rotation=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_assetType(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			pushValue(l,self.PoolIndex);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_assetType(IntPtr l) {
		try {
			SpawnRequest self=(SpawnRequest)checkSelf(l);
			int v;
			// Any int is accepted; no range is checked before it is stored in PoolIndex.
			checkType(l,2,out v);
			self.PoolIndex=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CreateObjectParam");
		addMember(l,"PrefabName",get_PrefabName,set_PrefabName,true);
		// With a null getter Callback is write-only: Lua can assign or combine handlers but never
		// read the current delegate back.
		addMember(l,"Callback",null,set_Callback,true);
		addMember(l,"Position",get_Position,set_Position,true);
		addMember(l,"Rotation",get_Rotation,set_Rotation,true);
		addMember(l,"assetType",get_assetType,set_assetType,true);
		// No base type is passed here, whereas the TaggedSpawnRequest binding names this type as
		// its base.
		createTypeMetatable(l,constructor,typeof(SpawnRequest));
	}
}
