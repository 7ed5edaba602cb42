/*
 * Exposes two static functions of Game.Core.HudSwitch under the Lua name "IsUseHud": one sets the
 * override from a boolean and one pushes the current value. There is no self, so the boolean is
 * read from slot 1 and scripts call these with a dot; a colon call would put the type table in
 * slot 1.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the static HUD override switch; both members are static.
/// </summary>
public class Lua_IsUseHud : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetHudOverride_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			Game.Core.HudSwitch.SetHudOverride(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int HudOverride_s(IntPtr l) {
		try {
			var ret=Game.Core.HudSwitch.HudOverride();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"IsUseHud");
		addMember(l,SetHudOverride_s);
		addMember(l,HudOverride_s);
		createTypeMetatable(l,null, typeof(Game.Core.HudSwitch));
	}
}
