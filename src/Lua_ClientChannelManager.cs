/*
 * Exposes ClientChannelManager to Lua through SLua. reg builds the type table: Initialize as a
 * method, Instance as a static read-only property, and eight read-only instance properties, each
 * forwarding to a Get method on the manager. Every callback catches any managed exception and
 * turns it into a Lua error so it does not cross the native boundary. The binding enforces no call
 * order, so the getters return whatever the manager currently holds.
 */
using SLua;
using LuaInterface;
using System;
using ConfigTables;

public class Lua_ClientChannelManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Initialize(IntPtr l) {
		try {
			// Stack slot 1 holds the Lua-side object, so the seven arguments come from slots 2 to
			// 8 in Initialize's parameter order: one string, then six ints.
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			string a1;
			checkType(l,2,out a1);
			int a2;
			checkType(l,3,out a2);
			int a3;
			checkType(l,4,out a3);
			int a4;
			checkType(l,5,out a4);
			int a5;
			checkType(l,6,out a5);
			int a6;
			checkType(l,7,out a6);
			int a7;
			checkType(l,8,out a7);
			self.Initialize(a1,a2,a3,a4,a5,a6,a7);
			// Returning 0 tells Lua this call yields no results.
			return 0;
		}
		catch(Exception e) {
			// The exception's ToString carries the message and stack trace, so the Lua error shows
			// where the managed failure happened.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			// No self is read because Instance is registered as static; whatever GetInstance
			// returns is pushed as the single result.
			pushValue(l,ClientChannelManager.GetInstance());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Version(IntPtr l) {
		try {
			// Each getter from here on has the same shape: resolve self from slot 1, push one
			// value from the manager's Get method, and report 1 result.
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetVersion());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_GameId(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetGameId());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Platform(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetPlatform());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Area(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetArea());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Channel(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetChannel());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AdId(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetAdId());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AdType(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetAdType());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_OsId(IntPtr l) {
		try {
			ClientChannelManager self=(ClientChannelManager)checkSelf(l);
			pushValue(l,self.GetOsId());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ClientChannelManager");
		addMember(l,Initialize);
		// The false flag puts Instance on the type itself, so Lua reads
		// ClientChannelManager.Instance, while the true entries below are per-object. A null
		// setter makes each of these read-only from Lua.
		addMember(l,"Instance",get_Instance,null,false);
		addMember(l,"Version",get_Version,null,true);
		addMember(l,"GameId",get_GameId,null,true);
		addMember(l,"Platform",get_Platform,null,true);
		addMember(l,"Area",get_Area,null,true);
		addMember(l,"Channel",get_Channel,null,true);
		addMember(l,"AdId",get_AdId,null,true);
		addMember(l,"AdType",get_AdType,null,true);
		addMember(l,"OsId",get_OsId,null,true);
		// Null as the constructor means Lua cannot create a manager itself, and no base type is
		// chained.
		createTypeMetatable(l,null,typeof(ClientChannelManager));
	}
}
