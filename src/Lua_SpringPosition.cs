/*
 * Exposes the SpringPosition component to Lua scripts through SLua. Each static method here is a
 * native callback that reads its arguments off the Lua stack, forwards them to SpringPosition and
 * pushes any result back. Static calls (Begin, BeginFrom, SetAnchoredPosition and the current
 * property) take their values without an instance. Instance accessors first fetch the component
 * from slot 1 with checkSelf and take the new value from slot 2. reg must run on the Lua state to
 * build the type table before any script can use these members, and every callback turns a thrown
 * exception into a Lua error.
 */
using System;
using SLua;
using lua = LuaInterface;
public class Lua_SpringPosition : LuaObject {
	public Lua_SpringPosition() {}

	/// <summary>
	/// Marks the method as a native Lua callback; the returned int tells Lua how many values were
	/// pushed, here one.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Begin_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			// Arguments are taken in Lua call order: slot 1 the GameObject, slot 2 a Vector3 and
			// slots 3 and 4 two numbers; a type mismatch throws and reaches the catch below.
			checkType<UnityEngine.GameObject>(l,1,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			var ret=SpringPosition.Begin(a1,a2,a3,a4);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises a Lua error carrying the full exception text, so failures surface
			// in the calling script instead of leaving the callback as managed exceptions.
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int BeginFrom_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType<UnityEngine.GameObject>(l,1,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,2,out a2);
			UnityEngine.Vector3 a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			System.Single a5;
			checkType(l,5,out a5);
			// Same as Begin_s but with a second Vector3 in slot 3, so the two numbers shift to
			// slots 4 and 5.
			var ret=SpringPosition.BeginFrom(a1,a2,a3,a4,a5);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetAnchoredPosition_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType<UnityEngine.GameObject>(l,1,out a1);
			UnityEngine.Vector2 a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			// Nothing is pushed, so the Lua call returns no values.
			SpringPosition.SetAnchoredPosition(a1,a2,a3,a4);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_current(IntPtr l) {
		try {
			pushValue(l,SpringPosition.current);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_current(IntPtr l) {
		try {
			SpringPosition v;
			// Slot 2 holds the new value; slot 1 is left unread because this is a static property
			// with no instance to check.
			checkType<SpringPosition>(l,2,out v);
			SpringPosition.current=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_target(IntPtr l) {
		object o=null;
		try {
			// checkSelf resolves slot 1 to the wrapped object; the cast throws if it is not a
			// SpringPosition, which ends in the catch below.
			o=checkSelf(l);
			var ret=((SpringPosition)o).target;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_target(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			((SpringPosition)o).target=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_ignoreXoffset(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((SpringPosition)o).ignoreXoffset;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_ignoreXoffset(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			((SpringPosition)o).ignoreXoffset=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_ignoreYoffset(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((SpringPosition)o).ignoreYoffset;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_ignoreYoffset(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			((SpringPosition)o).ignoreYoffset=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_strength(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((SpringPosition)o).strength;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_strength(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			((SpringPosition)o).strength=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_ignoreTimeScale(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			var ret=((SpringPosition)o).ignoreTimeScale;
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_ignoreTimeScale(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			((SpringPosition)o).ignoreTimeScale=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_onFinished(IntPtr l) {
		object o=null;
		try {
			o=checkSelf(l);
			SpringPosition.FinishedCallback v;
			// checkDelegate converts the Lua function in slot 2 and reports how to apply it: 0
			// replaces the whole delegate, 1 adds v to it and 2 removes v; any other code leaves
			// onFinished untouched.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			switch(op){
			case 0:
				((SpringPosition)o).onFinished=v;
				break;
			case 1:
				((SpringPosition)o).onFinished+=v;
				break;
			case 2:
				((SpringPosition)o).onFinished-=v;
				break;
			}
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"SpringPosition");	
		addMember(l,Begin_s);
		addMember(l,BeginFrom_s);
		addMember(l,SetAnchoredPosition_s);
		// The last flag is false only for current, the one static property, and true for the
		// instance members below.
		addMember(l,"current",get_current,set_current,false);
		addMember(l,"target",get_target,set_target,true);
		addMember(l,"ignoreXoffset",get_ignoreXoffset,set_ignoreXoffset,true);
		addMember(l,"ignoreYoffset",get_ignoreYoffset,set_ignoreYoffset,true);
		addMember(l,"strength",get_strength,set_strength,true);
		addMember(l,"ignoreTimeScale",get_ignoreTimeScale,set_ignoreTimeScale,true);
		// The getter is null, so scripts can assign, add to or remove from onFinished but cannot
		// read it.
		addMember(l,"onFinished",null,set_onFinished,true);
		// No constructor is given, so Lua cannot create instances; MonoBehaviour is named as the
		// base type of the new metatable.
		createTypeMetatable(l,null, typeof(SpringPosition),typeof(UnityEngine.MonoBehaviour));
	}
}
