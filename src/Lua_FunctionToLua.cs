/*
 * Exposes static helpers of ConfigTables.MiscUtil to Lua under the table name FunctionToLua. Each
 * wrapper reads its arguments off the Lua stack, calls one MiscUtil member and pushes any result
 * back. Any .NET exception is turned into a Lua error rather than being allowed to cross into
 * native code. reg builds the table from plain methods, one write-only delegate property and three
 * read-only values, then binds it to MiscUtil.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_FunctionToLua : LuaObject {
	public Lua_FunctionToLua() {}
	/// <summary>
	/// Marks the method as callable from native Lua code, which ahead-of-time compiled builds
	/// require for every function handed to the runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ConfigTables.MiscUtil o;
			o=new ConfigTables.MiscUtil();
			pushValue(l,o);
			// The return value is the number of results left on the Lua stack.
			return 1;
		}
		catch(Exception e) {
			// e.ToString() carries the exception type and stack trace into the Lua error message.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int BitOperation_s(IntPtr l) {
		try {
			System.Int32 a1;
			// Static wrappers have no self object, so their arguments start at stack index 1.
			checkType(l,1,out a1);
			System.Int32 a2;
			checkType(l,2,out a2);
			// Lua calls this as BitOperation, but the C# method is IsBitSet; the first Lua
			// argument becomes a1.
			var ret=ConfigTables.MiscUtil.IsBitSet(a1,a2);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetHighBitData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=ConfigTables.MiscUtil.GetHighWord(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLowBitData_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=ConfigTables.MiscUtil.GetLowWord(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenUIBlur_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			ConfigTables.MiscUtil.SetBlurEnabled(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Acquire_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			var ret=ConfigTables.MiscUtil.FindNode(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ScriptCall_s(IntPtr l) {
		try {
			App.LuaTableHandle a1;
			checkType<App.LuaTableHandle>(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.Object[] a3;
			// Every argument from stack index 3 onward is gathered into one object array, so Lua
			// may pass any number of extra values after the handle and the string.
			checkParams(l,3,out a3);
			ConfigTables.MiscUtil.InvokeNode(a1,a2,a3);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReleaseScript_s(IntPtr l) {
		try {
			App.LuaTableHandle a1;
			checkType<App.LuaTableHandle>(l,1,out a1);
			ConfigTables.MiscUtil.ReleaseNode(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTimeDate_s(IntPtr l) {
		try {
			var ret=ConfigTables.MiscUtil.GetDateNow();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetBasePosition_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			var ret=ConfigTables.MiscUtil.GetPosition(a1);
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetBaseDeath_s(IntPtr l) {
		try {
			System.Int32 a1;
			checkType(l,1,out a1);
			ConfigTables.MiscUtil.NoOp(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_UseCardEnergyNotEnough(IntPtr l) {
		try {
			System.Action v;
			// Index 2 holds the assigned value. An op of 0 replaces Callback, 1 adds v to it and 2
			// removes v; any other code leaves it unchanged.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) ConfigTables.MiscUtil.Callback=v;
			else if(op==1) ConfigTables.MiscUtil.Callback+=v;
			else if(op==2) ConfigTables.MiscUtil.Callback-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_UINT_MAX(IntPtr l) {
		try {
			// The cast to long makes Lua receive the value through pushValue's long overload,
			// whatever InvalidHandle's declared type is.
			pushValue(l,(long)ConfigTables.MiscUtil.InvalidHandle);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurDaySecond(IntPtr l) {
		try {
			pushValue(l,ConfigTables.MiscUtil.GetSecondsOfDay);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CurDayTotalSecond(IntPtr l) {
		try {
			pushValue(l,ConfigTables.MiscUtil.GetEpochSeconds);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		// Every addMember below writes into the table opened here, so createTypeMetatable has to
		// come last.
		getTypeTable(l,"FunctionToLua");
		addMember(l,BitOperation_s);
		addMember(l,GetHighBitData_s);
		addMember(l,GetLowBitData_s);
		addMember(l,OpenUIBlur_s);
		addMember(l,Acquire_s);
		addMember(l,ScriptCall_s);
		addMember(l,ReleaseScript_s);
		addMember(l,GetTimeDate_s);
		addMember(l,GetBasePosition_s);
		addMember(l,SetBaseDeath_s);
		// A null getter makes this property write-only from Lua. The false flag registers it as
		// static, as it does for the three read-only values after it.
		addMember(l,"UseCardEnergyNotEnough",null,set_UseCardEnergyNotEnough,false);
		addMember(l,"UINT_MAX",get_UINT_MAX,null,false);
		addMember(l,"CurDaySecond",get_CurDaySecond,null,false);
		addMember(l,"CurDayTotalSecond",get_CurDayTotalSecond,null,false);
		createTypeMetatable(l,constructor, typeof(ConfigTables.MiscUtil));
	}
}
