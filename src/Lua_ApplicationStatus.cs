/*
 * Exposes static members of App.NetworkMonitor to Lua as ApplicationStatus, with no instance
 * involved. The function callbacks read any argument from stack slot 1 and call the static method
 * directly. The two properties use callbacks that are registered as static. Enum values cross
 * between Lua and C# as integers in both directions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Binding for App.NetworkMonitor: reachability, heartbeat pings, pause throttle, client state and
/// retry count, all static.
/// </summary>
public class Lua_ApplicationStatus : LuaObject {
	public Lua_ApplicationStatus() {}

	/// <summary>
	/// The _s suffix is what makes addMember register these functions as static, so scripts call
	/// them on the ApplicationStatus table itself.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetEnabled_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.GetEnabled();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			// Any exception becomes a Lua error with the exception's text and stack trace.
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetIsThrottled_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.GetIsThrottled();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetRetryCount_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.GetRetryCount();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GetState_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.GetState();
			// GetState returns an enum, which is pushed as its integer value.
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int HasRetriesLeft_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.HasRetriesLeft();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int IsOnline_s(IntPtr l) {
		try {
			var ret=App.NetworkMonitor.IsOnline();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int OnFocusChanged_s(IntPtr l) {
		try {
			// Calls with no arguments and no result only forward the call and return 0.
			App.NetworkMonitor.OnFocusChanged();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemovePing_s(IntPtr l) {
		try {
			System.UInt32 a1;
			// A static function has no self, so its first argument sits in slot 1; RemovePing
			// reads it as a UInt32.
			checkType(l,1,out a1);
			App.NetworkMonitor.RemovePing(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetEnabled_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			App.NetworkMonitor.SetEnabled(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetRetryCount_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			App.NetworkMonitor.SetRetryCount(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetState_s(IntPtr l) {
		try {
			App.ClientState a1;
			// checkEnum reads the integer in slot 1 and converts it to App.ClientState.
			checkEnum(l,1,out a1);
			App.NetworkMonitor.SetState(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ToggleThrottle_s(IntPtr l) {
		try {
			App.NetworkMonitor.ToggleThrottle();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int UpdatePing_s(IntPtr l) {
		try {
			App.NetworkMonitor.UpdatePing();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_OnTick(IntPtr l) {
		try {
			System.Action<System.Single> v;
			// checkDelegate reads slot 2 and reports how the script wants the handler applied. 0
			// replaces every existing handler, 1 adds v and 2 removes it, while any other code
			// changes nothing.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			switch(op){
			case 0:
				App.NetworkMonitor.OnTick=v;
				break;
			case 1:
				App.NetworkMonitor.OnTick+=v;
				break;
			case 2:
				App.NetworkMonitor.OnTick-=v;
				break;
			}
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_LastReachability(IntPtr l) {
		try {
			// LastReachability is a UnityEngine.NetworkReachability enum, returned to Lua as its
			// integer value.
			var ret=App.NetworkMonitor.LastReachability;
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_LastReachability(IntPtr l) {
		try {
			UnityEngine.NetworkReachability v;
			// Unlike the static functions, this setter reads the new value from slot 2.
			checkEnum(l,2,out v);
			App.NetworkMonitor.LastReachability=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"ApplicationStatus");
		addMember(l,GetEnabled_s);
		addMember(l,GetIsThrottled_s);
		addMember(l,GetRetryCount_s);
		addMember(l,GetState_s);
		addMember(l,HasRetriesLeft_s);
		addMember(l,IsOnline_s);
		addMember(l,OnFocusChanged_s);
		addMember(l,RemovePing_s);
		addMember(l,SetEnabled_s);
		addMember(l,SetRetryCount_s);
		addMember(l,SetState_s);
		addMember(l,ToggleThrottle_s);
		addMember(l,UpdatePing_s);
		// OnTick has no getter, so scripts can assign, add or remove handlers but cannot read the
		// delegate back; false registers it as static.
		addMember(l,"OnTick",null,set_OnTick,false);
		addMember(l,"LastReachability",get_LastReachability,set_LastReachability,false);
		// Passing null instead of a constructor means scripts cannot create NetworkMonitor objects
		// and can only use the static members.
		createTypeMetatable(l,null, typeof(App.NetworkMonitor));
	}
}
