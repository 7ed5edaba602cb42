/*
 * Exposes GuideHighlightMask to Lua as three methods and three read-write fields under the Lua
 * name "GuideHighlightMask". Methods read self from slot 1 and their arguments from slot 2 on,
 * while field setters assign the value from slot 2 and return nothing. No constructor is passed to
 * createTypeMetatable, so scripts cannot create one by calling the type and must work with
 * existing instances.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the tutorial dimmer with a click-through hole.
/// </summary>
public class Lua_GuideHighlightMask : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetArrow(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			UnityEngine.Transform a1;
			// SetArrow accepts any UnityEngine.Transform, a wider type than the RectTransform that
			// the arrow field below requires.
			checkType<UnityEngine.Transform>(l,2,out a1);
			self.SetArrow(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int DoUpdate(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			self.DoUpdate();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsRaycastLocationValid(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			UnityEngine.Vector2 a1;
			// Slot 2 holds the point as a Vector2 and slot 3 the Camera, and the answer is pushed
			// as the single result.
			checkType(l,2,out a1);
			UnityEngine.Camera a2;
			checkType<UnityEngine.Camera>(l,3,out a2);
			var ret=self.IsRaycastLocationValid(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_arrow(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			pushValue(l,self.arrow);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_arrow(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			UnityEngine.RectTransform v;
			// The generic checkType form is used for Unity object types such as RectTransform and
			// Camera, while Vector2 values go through the non-generic overload.
			checkType<UnityEngine.RectTransform>(l,2,out v);
			self.arrow=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_center(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			pushValue(l,self.center);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_center(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			// center and size are Vector2 values, so each set_ call replaces the whole vector on
			// the component.
			self.center=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_size(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			pushValue(l,self.size);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_size(IntPtr l) {
		try {
			GuideHighlightMask self=(GuideHighlightMask)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			self.size=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"GuideHighlightMask");
		addMember(l,SetArrow);
		addMember(l,DoUpdate);
		addMember(l,IsRaycastLocationValid);
		addMember(l,"arrow",get_arrow,set_arrow,true);
		addMember(l,"center",get_center,set_center,true);
		addMember(l,"size",get_size,set_size,true);
		// Passing MaskableGraphic as the parent type lets Lua resolve members inherited from the
		// UI graphic classes through their own bindings.
		createTypeMetatable(l,null, typeof(GuideHighlightMask),typeof(UnityEngine.UI.MaskableGraphic));
	}
}
