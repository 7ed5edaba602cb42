/*
 * Forwards Lua calls to the static methods of QuametroSDKManager. There is no instance, so each
 * callback reads its arguments from slot 1 on. Most calls are commands that push nothing and
 * return 0; GetSystemInfo, IsLogin and UseSDK each push one result and return 1. reg gives
 * MonoBehaviour as the base type and null as the constructor, so scripts cannot create the manager
 * through this binding.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for the publisher SDK manager: its static calls only. UnityToAndroid takes its JSON
/// data as an optional second argument.
/// </summary>
public class Lua_QuametroSDKManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UnityToAndroid_s(IntPtr l) {
		try {
			// The argument count picks the overload. Exactly one argument calls
			// UnityToAndroid(a1). Any other count reads slot 2 as JsonData and calls the
			// two-argument form, so with three arguments the third is ignored.
			int argc = LuaDLL.lua_gettop(l);
			System.String a1;
			// a1 is read before the count is tested, so both overloads share it.
			checkType(l,1,out a1);
			if(argc==1){
				QuametroSDKManager.UnityToAndroid(a1);
				return 0;
			}
			LitJson.JsonData a2;
			// An explicit nil as the second argument still takes this branch, because lua_gettop
			// then reports 2.
			checkType(l,2,out a2);
			QuametroSDKManager.UnityToAndroid(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Login_s(IntPtr l) {
		try {
			QuametroSDKManager.Login();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Logout_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			QuametroSDKManager.Logout(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ChangeAccount_s(IntPtr l) {
		try {
			QuametroSDKManager.ChangeAccount();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Charge_s(IntPtr l) {
		try {
			QuametroSDKManager.Charge();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SendInfo_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			QuametroSDKManager.SendInfo(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSendInfo_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			// Both strings are read in order, slot 1 then slot 2, and passed in that order.
			// Swapping them in the Lua call swaps them in the C# call.
			QuametroSDKManager.SetSendInfo(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSystemInfo_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			QuametroSDKManager.SetSystemInfo(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetSystemInfo_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			System.String ret=QuametroSDKManager.GetSystemInfo(a1);
			// The returned string is the only value pushed, which is why this returns 1.
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int IsLogin_s(IntPtr l) {
		try {
			// IsLogin and UseSDK read no arguments, so any values passed from Lua are ignored.
			System.Boolean ret=QuametroSDKManager.IsLogin();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UseSDK_s(IntPtr l) {
		try {
			System.Boolean ret=QuametroSDKManager.UseSDK();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"QuametroSDKManager");
		addMember(l,UnityToAndroid_s);
		addMember(l,Login_s);
		addMember(l,Logout_s);
		addMember(l,ChangeAccount_s);
		addMember(l,Charge_s);
		addMember(l,SendInfo_s);
		addMember(l,SetSendInfo_s);
		addMember(l,SetSystemInfo_s);
		addMember(l,GetSystemInfo_s);
		addMember(l,IsLogin_s);
		addMember(l,UseSDK_s);
		createTypeMetatable(l,null, typeof(QuametroSDKManager),typeof(UnityEngine.MonoBehaviour));
	}
}
