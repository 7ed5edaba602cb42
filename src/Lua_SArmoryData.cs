/*
 * Exposes SArmoryData to Lua as an object that scripts can create and read but not assign to. reg
 * opens the "SArmoryData" type table, adds one getter per field and then finishes the table with
 * createTypeMetatable, which also binds the constructor. Each callback fetches or creates the CLR
 * object, pushes one value onto the Lua stack and returns 1 as the result count. Any exception is
 * turned into a Lua error.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SArmoryData : LuaObject {
	public Lua_SArmoryData() {}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			SArmoryData o = new SArmoryData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			// luaL_error raises the exception text, stack trace included, as a Lua error and does
			// not return normally, so the return 0 after it only satisfies C#.
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ArmoryExID(IntPtr l) {
		try {
			// checkSelf fetches the receiver Lua passed in. If it has another type, the cast
			// throws and the catch reports that to the script.
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.ArmoryExID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ProduceID(IntPtr l) {
		try {
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.ProduceID);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ProduceMax(IntPtr l) {
		try {
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.ProduceMax);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_ProduceInterval(IntPtr l) {
		try {
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.ProduceInterval);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BuildAnim(IntPtr l) {
		try {
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.BuildAnim);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_BirthTime(IntPtr l) {
		try {
			SArmoryData self=(SArmoryData)checkSelf(l);
			pushValue(l,self.BirthTime);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"SArmoryData");
		addMember(l,"ArmoryExID",get_ArmoryExID,null,true);
		addMember(l,"ProduceID",get_ProduceID,null,true);
		addMember(l,"ProduceMax",get_ProduceMax,null,true);
		addMember(l,"ProduceInterval",get_ProduceInterval,null,true);
		addMember(l,"BuildAnim",get_BuildAnim,null,true);
		addMember(l,"BirthTime",get_BirthTime,null,true);
		createTypeMetatable(l,constructor, typeof(SArmoryData));
	}
}
