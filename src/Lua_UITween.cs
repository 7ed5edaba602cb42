/*
 * Exposes UITween to Lua. Every static method here is a Lua C function: checkSelf takes the
 * component from stack slot 1, any further arguments are read from slot 2 on, and the matching
 * member is called. The return value counts what was pushed back, which is 0 for calls and setters
 * and 1 for IsPlaying and the getters. Every body is wrapped so that an exception becomes a Lua
 * error whose message is the exception's full text. reg has to run on a state before Lua can reach
 * any of these functions.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the UITween component; TweenBase's members come through its parent.
/// </summary>
public class Lua_UITween : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int OnEnable(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			// Calls OnEnable directly from script, apart from the engine's own enable call.
			self.OnEnable();
			return 0;
		}
		catch(Exception e) {
			// A wrong self or argument type found by checkSelf or checkType, or an exception from
			// the component, ends up here as a Lua error carrying the whole exception text.
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int Begin(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			self.Begin();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsPlaying(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			var ret=self.IsPlaying();
			// One boolean is pushed, so 1 tells Lua that the call has a single result.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetDuration(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.Single a1;
			// Slot 2 is the first script argument because a colon call such as t:SetDuration(0.5)
			// puts the component in slot 1.
			checkType(l,2,out a1);
			self.SetDuration(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetDelay(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetDelay(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetFloatFromTo(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			// From is read from slot 2 and to from slot 3, so t:SetFloatFromTo(0, 1) tweens from 0
			// to 1.
			checkType(l,3,out a2);
			self.SetFloatFromTo(a1,a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetStringFromTo(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.SetStringFromTo(a1,a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetVectorFromTo(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			UnityEngine.Vector3 a1;
			checkType(l,2,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,3,out a2);
			self.SetVectorFromTo(a1,a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetText(IntPtr l) {
		try {
			// The overload is chosen by the stack size including self: 2 means t:SetText(a) and 3
			// means t:SetText(a, b). Any other count, such as t:SetText() with 1, falls through to
			// the error below.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(argc==2){
				UITween self=(UITween)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				self.SetText(a1);
				return 0;
			}
			else if(argc==3){
				UITween self=(UITween)checkSelf(l);
				System.String a1;
				checkType(l,2,out a1);
				System.String a2;
				checkType(l,3,out a2);
				self.SetText(a1,a2);
				return 0;
			}
			lua.LuaDLL.luaL_error(l,"No matched override function SetText to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ReverseBegin(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			self.ReverseBegin();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_enablePlay(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			// The getters push the field's current value and return 1. The setters below read the
			// new value from slot 2, because slot 1 is the component.
			pushValue(l,self.enablePlay);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_enablePlay(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.enablePlay=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_disablePause(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			pushValue(l,self.disablePause);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_disablePause(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.disablePause=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_uiTweenClass(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			pushValue(l,self.uiTweenClass);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_uiTweenClass(IntPtr l) {
		try {
			UITween self=(UITween)checkSelf(l);
			UITweenClass v;
			// The enum is read through the generic checkType<UITweenClass>, while the bool fields
			// use the plain overload.
			checkType<UITweenClass>(l,2,out v);
			self.uiTweenClass=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		// Opens the UITween type table that the addMember calls fill and that createTypeMetatable
		// closes, so these steps must keep this order.
		getTypeTable(l,"UITween");
		addMember(l,OnEnable);
		addMember(l,Begin);
		addMember(l,IsPlaying);
		addMember(l,SetDuration);
		addMember(l,SetDelay);
		addMember(l,SetFloatFromTo);
		addMember(l,SetStringFromTo);
		addMember(l,SetVectorFromTo);
		addMember(l,SetText);
		addMember(l,ReverseBegin);
		// Properties are registered by name with a getter and a setter, and true makes them
		// instance members.
		addMember(l,"enablePlay",get_enablePlay,set_enablePlay,true);
		addMember(l,"disablePause",get_disablePause,set_disablePause,true);
		addMember(l,"uiTweenClass",get_uiTweenClass,set_uiTweenClass,true);
		// null registers no constructor. TweenBase as parent lets members that are not added here
		// be found through TweenBase's binding.
		createTypeMetatable(l,null, typeof(UITween),typeof(TweenBase));
	}
}
