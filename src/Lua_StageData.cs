/*
 * Lets Lua scripts create a Game.Core.StageRegistry and add or remove stages on it, publishing
 * Register and Unregister under the names AddActiveStage and RemoveActiveStage.
 */
using System;
using SLua;
using lua = LuaInterface;
public class Lua_StageData : LuaObject {
	public Lua_StageData() {}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// Any arguments passed from Lua are ignored; the parameterless constructor always
			// runs.
			var o=new Game.Core.StageRegistry();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int AddActiveStage(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			Game.Core.StageRecord a2;
			checkType<Game.Core.StageRecord>(l,2,out a2);
			((Game.Core.StageRegistry)o).Register(a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemoveActiveStage(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Int32 a2;
			checkType(l,2,out a2);
			System.Int32 a3;
			// Both integers, from slots 2 and 3, go to Unregister in that order.
			checkType(l,3,out a3);
			((Game.Core.StageRegistry)o).Unregister(a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"Game.Core.StageRegistry");	
		addMember(l,AddActiveStage);
		addMember(l,RemoveActiveStage);
		// Passing constructor here makes the registry callable from Lua to build an instance.
		createTypeMetatable(l,constructor, typeof(Game.Core.StageRegistry));
	}
}
