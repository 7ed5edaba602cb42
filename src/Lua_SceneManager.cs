/*
 * Exposes a scene-flow object to Lua as ScriptMain.SceneManager. Lua can start a scene load by
 * name, read an integer progress value and a readiness flag, and fetch the shared instance through
 * a static Instance property. Each wrapper calls one method and turns any exception into a Lua
 * error carrying its text.
 */
using System;
using SLua;
using LuaInterface;
using Game.Core;
public class Lua_SceneManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevel(IntPtr l) {
		try {
			// Stack slot 1 holds the object being called, so Lua must use colon syntax. Arguments
			// begin at slot 2.
			SceneFlow self=(SceneFlow)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			// The scene name from slot 2 goes to LoadScene unchanged. Nothing is pushed back, so
			// the wrapper returns 0 results to Lua.
			self.LoadScene(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLoadProgress(IntPtr l) {
		try {
			SceneFlow self=(SceneFlow)checkSelf(l);
			System.Int32 v;
			v=self.GetProgressPercent();
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLoadFinish(IntPtr l) {
		try {
			SceneFlow self=(SceneFlow)checkSelf(l);
			System.Boolean v;
			v=self.CheckLoadReady();
			pushValue(l,v);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,SceneFlow.Instance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ScriptMain.SceneManager");
		addMember(l,LoadLevel);
		addMember(l,GetLoadProgress);
		addMember(l,GetLoadFinish);
		// The null setter makes Instance read-only. The false flag registers it on the type rather
		// than on instances, which fits get_Instance never reading a self slot.
		addMember(l,"Instance",get_Instance,null,false);
		createTypeMetatable(l,null, typeof(SceneFlow));
	}
}
