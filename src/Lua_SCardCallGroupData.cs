/*
 * Exposes SCardCallGroupData objects to Lua scripts through SLua. reg builds a type table under
 * that name and attaches thirty-three read-only members: IDGroup, plus eight numbered slots of
 * NPCID, PositionX, PositionZ and DelayTime. It then finishes with a metatable that carries a
 * constructor for fresh instances. Each getter is a static native callback that takes the target
 * object from the Lua stack, pushes one field value back and returns 1 as its result count. Every
 * callback catches any exception and turns its text into a Lua error, so no C# exception crosses
 * back into the Lua runtime.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SCardCallGroupData : LuaObject {
	public Lua_SCardCallGroupData(){}
	/// <summary>
	/// Builds a new instance with the parameterless constructor and ignores any arguments Lua
	/// passed. The attribute lets this static method be handed to native code as a callback under
	/// ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l) {
		try {
			SCardCallGroupData o;
			o=new SCardCallGroupData();
			// Leaves the new object on the Lua stack; returning 1 tells Lua that exactly one value
			// was pushed.
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// ToString carries the exception type, message and stack trace, so the Lua error shows
			// where in C# the failure began.
			LuaDLL.luaL_error(l,e.ToString());
			// C# needs a value on this path; 0 reports no results to Lua.
			return 0;
		}
	}
	/// <summary>
	/// Accessor for IDGroup, the one field not tied to a numbered slot; it runs when a Lua script
	/// indexes the object with that key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_IDGroup(IntPtr l) {
		try {
			// checkSelf yields the receiver object. If it is some other type, the explicit cast
			// throws InvalidCastException; if it is null, the field read throws
			// NullReferenceException. Both cases end in the catch as a Lua error.
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.IDGroup);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 1 of eight: NPCID1, PositionX1, PositionZ1 and DelayTime1 form one group, and slots 2
	/// to 8 repeat the same four getters with only the digit changed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID1(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Each slot exposes only an X and a Z coordinate; this binding has no Y getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX1(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ1(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Trace: in Lua, g.DelayTime1 finds the key registered in reg and calls this method with g as
	/// receiver. The single value pushed here becomes the result of that expression.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime1(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 2 starts here. Each getter reads its own field directly, so nothing checks whether a
	/// slot is filled or whether its values make sense together.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID2(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX2(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ2(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime2(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 3; an exception here reports only this read and leaves the object and the other slots
	/// untouched, since getters never write.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID3(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX3(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ3(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime3(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 4; getters keep no state between calls, so Lua may read slots in any order and any
	/// number of times.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID4(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX4(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ4(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime4(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 5; the Lua value a script sees depends on how pushValue converts the field's declared
	/// C# type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID5(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX5(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ5(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime5(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 6; its four getters must keep matching the names registered in reg for this slot.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID6(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX6(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ6(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime6(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime6);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID7(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX7(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ7(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime7(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime7);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Slot 8 is the last; reg registers nothing for a ninth slot, so NPCID9 is not a member this
	/// binding provides.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NPCID8(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.NPCID8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionX8(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionX8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_PositionZ8(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.PositionZ8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_DelayTime8(IntPtr l) {
		try {
			SCardCallGroupData self=(SCardCallGroupData)checkSelf(l);
			pushValue(l,self.DelayTime8);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Registers the binding. getTypeTable opens the table for the Lua-visible name, each addMember
	/// adds one key, and createTypeMetatable runs last to tie that table to the constructor and the
	/// C# type. Members must be added between those two calls.
	/// </summary>
	public static void reg(IntPtr l) {
		getTypeTable(l,"SCardCallGroupData");
		// null in the setter position registers no setter, so Lua can read these members but
		// cannot assign them. Each string must name the same field as its getter, because a
		// mismatch would silently return the wrong field under that key.
		addMember(l,"IDGroup",get_IDGroup,null,true);
		addMember(l,"NPCID1",get_NPCID1,null,true);
		addMember(l,"PositionX1",get_PositionX1,null,true);
		addMember(l,"PositionZ1",get_PositionZ1,null,true);
		addMember(l,"DelayTime1",get_DelayTime1,null,true);
		addMember(l,"NPCID2",get_NPCID2,null,true);
		addMember(l,"PositionX2",get_PositionX2,null,true);
		addMember(l,"PositionZ2",get_PositionZ2,null,true);
		addMember(l,"DelayTime2",get_DelayTime2,null,true);
		addMember(l,"NPCID3",get_NPCID3,null,true);
		addMember(l,"PositionX3",get_PositionX3,null,true);
		addMember(l,"PositionZ3",get_PositionZ3,null,true);
		addMember(l,"DelayTime3",get_DelayTime3,null,true);
		addMember(l,"NPCID4",get_NPCID4,null,true);
		addMember(l,"PositionX4",get_PositionX4,null,true);
		addMember(l,"PositionZ4",get_PositionZ4,null,true);
		addMember(l,"DelayTime4",get_DelayTime4,null,true);
		addMember(l,"NPCID5",get_NPCID5,null,true);
		addMember(l,"PositionX5",get_PositionX5,null,true);
		addMember(l,"PositionZ5",get_PositionZ5,null,true);
		addMember(l,"DelayTime5",get_DelayTime5,null,true);
		addMember(l,"NPCID6",get_NPCID6,null,true);
		addMember(l,"PositionX6",get_PositionX6,null,true);
		addMember(l,"PositionZ6",get_PositionZ6,null,true);
		addMember(l,"DelayTime6",get_DelayTime6,null,true);
		addMember(l,"NPCID7",get_NPCID7,null,true);
		addMember(l,"PositionX7",get_PositionX7,null,true);
		addMember(l,"PositionZ7",get_PositionZ7,null,true);
		addMember(l,"DelayTime7",get_DelayTime7,null,true);
		// Last slot group. A new field needs both a getter above and an addMember line here,
		// placed before createTypeMetatable.
		addMember(l,"NPCID8",get_NPCID8,null,true);
		addMember(l,"PositionX8",get_PositionX8,null,true);
		addMember(l,"PositionZ8",get_PositionZ8,null,true);
		addMember(l,"DelayTime8",get_DelayTime8,null,true);
		// Hands the constructor callback to SLua together with the C# type, so creating an
		// instance from Lua runs the constructor method above.
		createTypeMetatable(l,constructor, typeof(SCardCallGroupData));
	}
}
