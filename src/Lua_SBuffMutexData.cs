/*
 * Makes SBuffMutexData constructible from Lua and exposes BuffId, MutexId and Level as read-only
 * members, with getters that push one value, return 1 and turn exceptions into Lua errors.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SBuffMutexData : LuaObject {
	public Lua_SBuffMutexData() {}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SBuffMutexData o = new SBuffMutexData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BuffId(IntPtr l) {
		try {
			// A receiver of another type makes this cast throw, and the catch passes the message
			// to luaL_error instead of letting it escape.
			SBuffMutexData self=(SBuffMutexData)checkSelf(l);
			pushValue(l,self.BuffId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MutexId(IntPtr l) {
		try {
			SBuffMutexData self=(SBuffMutexData)checkSelf(l);
			pushValue(l,self.MutexId);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Level(IntPtr l) {
		try {
			SBuffMutexData self=(SBuffMutexData)checkSelf(l);
			pushValue(l,self.Level);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// The three addMember calls fill the table opened by getTypeTable, and createTypeMetatable
	/// must come last to finish it.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"SBuffMutexData");
		addMember(l,"BuffId",get_BuffId,null,true);
		addMember(l,"MutexId",get_MutexId,null,true);
		addMember(l,"Level",get_Level,null,true);
		createTypeMetatable(l,constructor, typeof(SBuffMutexData));
	}
}
