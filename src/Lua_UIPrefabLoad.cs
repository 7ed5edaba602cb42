using System;
using SLua;
using LuaInterface;
/// <summary>
/// Exposes the two static flags of Game.Core.UIPrefabLoad. The scene loaders clear ShowBounds and
/// wait for the preload script to set it again, then wait while ShowGrid is set.
/// </summary>
public class Lua_UIPrefabLoad : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShowGrid(IntPtr l) {
		try {
			pushValue(l,Game.Core.UIPrefabLoad.ShowGrid);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ShowGrid(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			Game.Core.UIPrefabLoad.ShowGrid=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ShowBounds(IntPtr l) {
		try {
			pushValue(l,Game.Core.UIPrefabLoad.ShowBounds);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_ShowBounds(IntPtr l) {
		try {
			bool v;
			checkType(l,2,out v);
			Game.Core.UIPrefabLoad.ShowBounds=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// A static class: no constructor, and both flags are registered on the type table.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"Game.Core.UIPrefabLoad");
		addMember(l,"ShowGrid",get_ShowGrid,set_ShowGrid,false);
		addMember(l,"ShowBounds",get_ShowBounds,set_ShowBounds,false);
		createTypeMetatable(l,null, typeof(Game.Core.UIPrefabLoad));
	}
}
