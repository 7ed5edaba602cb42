/*
 * Lets Lua scripts create CSportsAward objects and read nineteen values from them: Rank, plus six
 * numbered triples of Type, ExcelId and Count indexed 0 to 5. reg opens the type table, adds every
 * getter without a setter, then builds the metatable with the constructor. That order must hold
 * because the members go into the table that the first call opens. Each callback works on the Lua
 * stack at l, pushes its result and returns the number pushed, or raises a Lua error when the C#
 * side throws.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
public class Lua_CSportsAward : LuaObject {
	/// <summary>
	/// Runs when Lua calls the type. No arguments are read, so any that are passed go unused, and
	/// one fresh instance is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSportsAward o;
			o=new CSportsAward();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error turns the exception text, including its C# stack trace, into a Lua error
			// that a script can catch with pcall. The return 0 reports no values.
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Rank(IntPtr l) {
		try {
			// checkSelf reads the object from stack slot 1. If that slot holds something other
			// than a CSportsAward, the cast throws and the catch reports it to Lua.
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Rank);
			// Returning 1 tells Lua that exactly one value, the pushed Rank, is the result of
			// reading award.Rank.
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type0(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type0);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId0(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId0);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count0(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Count0);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type1(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId1(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count1(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Count1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type2(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId2(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count2(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Count2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type3(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId3(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count3(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Count3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type4(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId4(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count4(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Count4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Type5(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.Type5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ExcelId5(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			pushValue(l,self.ExcelId5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Count5(IntPtr l) {
		try {
			CSportsAward self=(CSportsAward)checkSelf(l);
			// This is the last getter: slot 5 is the highest index registered, so no member named
			// Count6 or Type6 exists on the Lua side.
			pushValue(l,self.Count5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CSportsAward");
		// Every member gets null as its setter, so none of the nineteen values can be assigned
		// from Lua. The final true marks each one as an instance member.
		addMember(l,"Rank",get_Rank,null,true);
		addMember(l,"Type0",get_Type0,null,true);
		addMember(l,"ExcelId0",get_ExcelId0,null,true);
		addMember(l,"Count0",get_Count0,null,true);
		addMember(l,"Type1",get_Type1,null,true);
		addMember(l,"ExcelId1",get_ExcelId1,null,true);
		addMember(l,"Count1",get_Count1,null,true);
		addMember(l,"Type2",get_Type2,null,true);
		addMember(l,"ExcelId2",get_ExcelId2,null,true);
		addMember(l,"Count2",get_Count2,null,true);
		addMember(l,"Type3",get_Type3,null,true);
		addMember(l,"ExcelId3",get_ExcelId3,null,true);
		addMember(l,"Count3",get_Count3,null,true);
		addMember(l,"Type4",get_Type4,null,true);
		addMember(l,"ExcelId4",get_ExcelId4,null,true);
		addMember(l,"Count4",get_Count4,null,true);
		addMember(l,"Type5",get_Type5,null,true);
		addMember(l,"ExcelId5",get_ExcelId5,null,true);
		addMember(l,"Count5",get_Count5,null,true);
		// constructor becomes the handler Lua runs when the type itself is called, as in
		// CSportsAward().
		createTypeMetatable(l,constructor, typeof(CSportsAward));
	}
}
