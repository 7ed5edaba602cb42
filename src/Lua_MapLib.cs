/*
 * Exposes MapLib to Lua: one method that returns the stage list, and three read-write fields,
 * count, mapStageList and mapName. Each callback reads the MapLib from stack slot 1 and any new
 * value from slot 2, then returns how many results it pushed. reg installs them under the name
 * MapLib and registers ScriptableObject as the base type.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for MapLib, the asset that holds a map's stages.
/// </summary>
public class Lua_MapLib : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int MapStageList(IntPtr l) {
		// The same try/catch shape wraps every callback in these bindings. An exception becomes a
		// Lua error whose message is the exception's ToString() text, stack trace included, so a
		// failing call is reported to the calling script.
		try {
			MapLib self=(MapLib)checkSelf(l);
			System.Collections.Generic.List<MapStage> ret=self.MapStageList();
			pushValue(l,ret);
			// Returns 1 because exactly one value, the list, is pushed for the script.
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_count(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			pushValue(l,self.count);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_count(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			// count is stored exactly as given. Nothing here ties it to the length of
			// mapStageList, so the two values can differ.
			self.count=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mapStageList(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			pushValue(l,self.mapStageList);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mapStageList(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			System.Collections.Generic.List<MapStage> v;
			checkType(l,2,out v);
			// The list read from slot 2 replaces the field. The setter pushes nothing, so it
			// returns 0.
			self.mapStageList=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_mapName(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			pushValue(l,self.mapName);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_mapName(IntPtr l) {
		try {
			MapLib self=(MapLib)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.mapName=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"MapLib");
		addMember(l,MapStageList);
		addMember(l,"count",get_count,set_count,true);
		addMember(l,"mapStageList",get_mapStageList,set_mapStageList,true);
		addMember(l,"mapName",get_mapName,set_mapName,true);
		// The constructor argument is null, so this binding gives scripts no MapLib() call.
		// ScriptableObject is named as the parent type.
		createTypeMetatable(l,null, typeof(MapLib),typeof(UnityEngine.ScriptableObject));
	}
}
