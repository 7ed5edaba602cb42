/*
 * Exposes SCommanderGroup objects to Lua through SLua. reg creates a type table with eight
 * read-only members (GroupId, Icon, NameId and CommanderId1 through CommanderId5) plus a
 * constructor. Each getter fetches the receiver from the Lua stack, pushes one field and returns
 * 1. Any exception in a callback becomes a Lua error carrying the full exception text.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SCommanderGroup : LuaObject {
	public Lua_SCommanderGroup(){}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l) {
		try {
			SCommanderGroup o;
			// Lua arguments are never read; every new object comes from the parameterless
			// constructor.
			o=new SCommanderGroup();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_GroupId(IntPtr l) {
		try {
			// A receiver of the wrong type makes this cast throw, and the catch reports it as a
			// Lua error rather than returning a value.
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.GroupId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Icon(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.Icon);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_NameId(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.NameId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Five commander slots, each read through its own getter; none checks whether the other slots
	/// are filled.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CommanderId1(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.CommanderId1);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CommanderId2(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.CommanderId2);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CommanderId3(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.CommanderId3);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CommanderId4(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.CommanderId4);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_CommanderId5(IntPtr l) {
		try {
			SCommanderGroup self=(SCommanderGroup)checkSelf(l);
			pushValue(l,self.CommanderId5);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The strings passed to addMember become the Lua keys. With null as the setter, none of these
	/// eight members gets a write path from this binding.
	/// </summary>
	public static void reg(IntPtr l) {
		getTypeTable(l,"SCommanderGroup");
		addMember(l,"GroupId",get_GroupId,null,true);
		addMember(l,"Icon",get_Icon,null,true);
		addMember(l,"NameId",get_NameId,null,true);
		addMember(l,"CommanderId1",get_CommanderId1,null,true);
		addMember(l,"CommanderId2",get_CommanderId2,null,true);
		addMember(l,"CommanderId3",get_CommanderId3,null,true);
		addMember(l,"CommanderId4",get_CommanderId4,null,true);
		addMember(l,"CommanderId5",get_CommanderId5,null,true);
		createTypeMetatable(l,constructor, typeof(SCommanderGroup));
	}
}
