/*
 * Lets Lua scripts create SExpData objects and read their Level and Exp fields. reg registers two
 * getters and a constructor; each getter pushes one value and returns 1, and any exception becomes
 * a Lua error.
 */
using System;
using SLua;
using LuaInterface;
public class Lua_SExpData : LuaObject {
	public Lua_SExpData(){}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l) {
		try {
			SExpData o;
			o=new SExpData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Level(IntPtr l) {
		try {
			SExpData self=(SExpData)checkSelf(l);
			pushValue(l,self.Level);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_Exp(IntPtr l) {
		try {
			SExpData self=(SExpData)checkSelf(l);
			pushValue(l,self.Exp);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}
	/// <summary>
	/// Level and Exp are registered without setters, so Lua cannot change them through this
	/// binding.
	/// </summary>
	public static void reg(IntPtr l) {
		getTypeTable(l,"SExpData");
		addMember(l,"Level",get_Level,null,true);
		addMember(l,"Exp",get_Exp,null,true);
		createTypeMetatable(l,constructor, typeof(SExpData));
	}
}
