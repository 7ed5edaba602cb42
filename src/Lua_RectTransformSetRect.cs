/*
 * Exposes the static layout helpers of Game.Core.RectTransformLayout to Lua under the name
 * RectTransformSetRect. Each callback reads a RectTransform from slot 1 and numbers or vectors
 * from the following slots, then calls the helper with them in the same order. Each returns 0
 * because nothing is pushed. No constructor is registered, so the table serves only as a set of
 * functions.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the static RectTransform layout helpers; the rect is the first argument.
/// </summary>
public class Lua_RectTransformSetRect : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ApplyPositionAndSize_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			// These are static calls with no self. The generic checkType reads slot 1 as a Unity
			// RectTransform, so the rect sits where an instance would otherwise be.
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			// Four floats follow the rect in slots 2 to 5.
			// RectTransformSetRect.ApplyPositionAndSize(rt, 10, 20, 100, 50) passes 10, 20, 100
			// and 50 as a2 to a5.
			checkType(l,5,out a5);
			Game.Core.RectTransformLayout.ApplyPositionAndSize(a1,a2,a3,a4,a5);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ApplyHorizontalStretch_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			checkType(l,5,out a5);
			// ApplyHorizontalStretch, ApplyVerticalStretch and ApplyFullStretch use the same
			// five-argument layout as ApplyPositionAndSize. Only the helper that is called
			// differs.
			Game.Core.RectTransformLayout.ApplyHorizontalStretch(a1,a2,a3,a4,a5);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ApplyVerticalStretch_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			checkType(l,5,out a5);
			Game.Core.RectTransformLayout.ApplyVerticalStretch(a1,a2,a3,a4,a5);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ApplyFullStretch_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			checkType(l,5,out a5);
			Game.Core.RectTransformLayout.ApplyFullStretch(a1,a2,a3,a4,a5);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetPositionAndSize_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			UnityEngine.Vector2 a2;
			checkType(l,2,out a2);
			UnityEngine.Vector3 a3;
			checkType(l,3,out a3);
			// Unlike the other helpers, this one takes a Vector2 in slot 2 and a Vector3 in slot
			// 3, the same types as SetWidthHight on RectTransformExtend.
			Game.Core.RectTransformLayout.SetPositionAndSize(a1,a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ApplySize_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType<UnityEngine.RectTransform>(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			// Only two floats follow the rect, and slots from 4 on are ignored.
			Game.Core.RectTransformLayout.ApplySize(a1,a2,a3);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"RectTransformSetRect");
		addMember(l,ApplyPositionAndSize_s);
		addMember(l,ApplyHorizontalStretch_s);
		addMember(l,ApplyVerticalStretch_s);
		addMember(l,ApplyFullStretch_s);
		addMember(l,SetPositionAndSize_s);
		addMember(l,ApplySize_s);
		// The registered name RectTransformSetRect differs from the C# type name, and Lua code
		// must use the registered name.
		createTypeMetatable(l,null, typeof(Game.Core.RectTransformLayout));
	}
}
