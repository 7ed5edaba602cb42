/*
 * Every callback here follows one pattern. It reads the StageRecord from Lua stack slot 1 with
 * checkSelf and any new value from slot 2. It then calls the matching getter or setter on the
 * record, pushes any result, and returns how many values it pushed. reg has to run while the Lua
 * state is being set up and before any script uses ActiveStage: it builds the type table, adds
 * every accessor and ties the table to the constructor and the C# type.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for Game.Core.StageRecord, the stage record that scripts fill and hand to
/// StageRegistry (Lua StageData) through AddActiveStage.
/// </summary>
public class Lua_ActiveStage : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets an ahead-of-time compiled build pass this static method to native
	/// Lua as a function pointer, which is why every callback here carries it. The constructor
	/// pushes a StageRecord with default field values, so a script sets each value through the
	/// setters afterwards.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Game.Core.StageRecord o=new Game.Core.StageRecord();
			// pushValue hands the new object to Lua, so the script now holds a reference to it.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// Any exception becomes a Lua error carrying the exception text, raised in the calling
			// script.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStageId(IntPtr l) {
		try {
			// A colon call puts the instance in slot 1. A value that is not a StageRecord fails
			// this cast and ends up in the catch below.
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 ret=self.GetStageId();
			pushValue(l,ret);
			// Returning 1 tells Lua that one value was pushed; the setters push nothing and return
			// 0.
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetStageId(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 a1;
			// The new value is read from slot 2, after self in slot 1, and is handed on unchanged.
			checkType(l,2,out a1);
			self.SetStageId(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStageKey(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			// The key is an Int64, unlike the Int32 fields, so the Int64 overload of pushValue
			// carries it to Lua.
			System.Int64 ret=self.GetStageKey();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetStageKey(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int64 a1;
			checkType(l,2,out a1);
			self.SetStageKey(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRowIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.UInt16 ret=self.GetRowIndex();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetRowIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			// Row and column indices are UInt16 on the C# side, so their setters read the script's
			// value into a UInt16 before the call.
			System.UInt16 a1;
			checkType(l,2,out a1);
			self.SetRowIndex(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetColIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.UInt16 ret=self.GetColIndex();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.UInt16 a1;
			checkType(l,2,out a1);
			self.SetColIndex(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 ret=self.GetIndex();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetIndex(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.SetIndex(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLabel(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.String ret=self.GetLabel();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLabel(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.SetLabel(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLevel(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 ret=self.GetLevel();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLevel(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.SetLevel(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetTier(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 ret=self.GetTier();
			pushValue(l,ret);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetTier(IntPtr l) {
		try {
			Game.Core.StageRecord self=(Game.Core.StageRecord)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.SetTier(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Opens the table that scripts see as ActiveStage; each addMember below puts one callback in
	/// it under that callback's method name.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"ActiveStage");
		addMember(l,GetStageId);
		addMember(l,SetStageId);
		addMember(l,GetStageKey);
		addMember(l,SetStageKey);
		addMember(l,GetRowIndex);
		addMember(l,SetRowIndex);
		addMember(l,GetColIndex);
		addMember(l,SetColIndex);
		addMember(l,GetIndex);
		addMember(l,SetIndex);
		addMember(l,GetLabel);
		addMember(l,SetLabel);
		addMember(l,GetLevel);
		addMember(l,SetLevel);
		addMember(l,GetTier);
		addMember(l,SetTier);
		// Binds the table to StageRecord and makes constructor the function Lua calls to create
		// one, which completes the registration that getTypeTable began.
		createTypeMetatable(l,constructor, typeof(Game.Core.StageRecord));
	}
}
