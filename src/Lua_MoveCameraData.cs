/*
 * Exposes App.Clicks.CameraMoveData to Lua under the name MoveCameraData, with a no-argument
 * constructor and the read-write Vector3 field Anchor. reg names Game.Core.CameraDataBase as the
 * base type, so members that this binding does not add are looked up on that parent.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the camera-move guide step: Anchor here, the rest through GuideData.
/// </summary>
public class Lua_MoveCameraData : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			App.Clicks.CameraMoveData o;
			// Arguments passed to MoveCameraData(...) are not read, so the new object starts with
			// the values its own constructor sets.
			o=new App.Clicks.CameraMoveData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Anchor(IntPtr l) {
		try {
			App.Clicks.CameraMoveData self=(App.Clicks.CameraMoveData)checkSelf(l);
			pushValue(l,self.Anchor);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Anchor(IntPtr l) {
		try {
			App.Clicks.CameraMoveData self=(App.Clicks.CameraMoveData)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			// Replaces Anchor with the Vector3 read from slot 2. The setter returns 0 because it
			// pushes no result.
			self.Anchor=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"MoveCameraData");
		addMember(l,"Anchor",get_Anchor,set_Anchor,true);
		createTypeMetatable(l,constructor, typeof(App.Clicks.CameraMoveData),typeof(Game.Core.CameraDataBase));
	}
}
