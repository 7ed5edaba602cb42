/*
 * Gives Lua read-only access to a trigger component's TriggerId and TimerManager values as
 * instance properties of ScriptMain.ScriptTrigger.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_ScriptTrigger : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TriggerId(IntPtr l) {
		try {
			ScriptTrigger self=(ScriptTrigger)checkSelf(l);
			pushValue(l,self.TriggerId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_TimerManager(IntPtr l) {
		try {
			ScriptTrigger self=(ScriptTrigger)checkSelf(l);
			pushValue(l,self.TimerManager);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ScriptMain.ScriptTrigger");
		addMember(l,"TriggerId",get_TriggerId,null,true);
		addMember(l,"TimerManager",get_TimerManager,null,true);
		// Passing MonoBehaviour as the parent type links this metatable to the base type's, so
		// inherited members stay reachable. The null argument gives Lua no constructor.
		createTypeMetatable(l,null, typeof(ScriptTrigger),typeof(UnityEngine.MonoBehaviour));
	}
}
