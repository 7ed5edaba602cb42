/*
 * Lets Lua scripts create CCommanderInfo objects and read seven of their values through SLua. reg
 * builds the Lua type table, adds one getter per value and attaches the constructor. After that,
 * each static callback runs when Lua reads a property or calls the type, pushes its result onto
 * the Lua stack at l and returns how many values it pushed.
 */
using System;
using LuaInterface;
using SLua;
using Object = UnityEngine.Object;
public class Lua_CCommanderInfo : LuaObject {
	/// <summary>
	/// MonoPInvokeCallback lets native Lua invoke this static method as a LuaCSFunction on
	/// ahead-of-time platforms. It reads no arguments and leaves one new instance on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CCommanderInfo o;
			o=new CCommanderInfo();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// e.ToString() carries the C# stack trace into the Lua error message. The return 0
			// below gives this path a result that reports no values.
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IDCommander(IntPtr l) {
		try {
			// In a Lua read such as info.Icon the object is in the first stack slot. A wrongly
			// typed value fails the cast and is reported by the catch.
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.IDCommander);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_NameId(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.NameId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_InfoId(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.InfoId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PrologueId(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.PrologueId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_AudioFile(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.AudioFile);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_WholeIcon(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.WholeIcon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Icon(IntPtr l) {
		try {
			CCommanderInfo self=(CCommanderInfo)checkSelf(l);
			pushValue(l,self.Icon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"CCommanderInfo");
		// A null setter leaves each of these properties read-only from Lua, and true registers it
		// as an instance member.
		addMember(l,"IDCommander",get_IDCommander,null,true);
		addMember(l,"NameId",get_NameId,null,true);
		addMember(l,"InfoId",get_InfoId,null,true);
		addMember(l,"PrologueId",get_PrologueId,null,true);
		addMember(l,"AudioFile",get_AudioFile,null,true);
		addMember(l,"WholeIcon",get_WholeIcon,null,true);
		addMember(l,"Icon",get_Icon,null,true);
		// Runs after all addMember calls so the metatable covers the filled table, with
		// constructor as the handler for calling the type.
		createTypeMetatable(l,constructor, typeof(CCommanderInfo));
	}
}
