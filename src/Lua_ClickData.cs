/*
 * Lets Lua scripts create ClickData objects and both read and write five of their fields through
 * SLua. Getters push a field's value and return 1. Setters take the object from stack slot 1 and
 * the new value from slot 2, assign it, and return 0 because they push nothing. reg pairs each
 * getter with its setter and builds the metatable with CameraDataBase as the base type.
 */
using System;
using LuaInterface;
using SLua;
using App.Clicks;
using Game.Core;
using Object = UnityEngine.Object;
public class Lua_ClickData : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			ClickData o;
			o=new ClickData();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_is2D(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			pushValue(l,self.is2D);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_is2D(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			// Reached only after checkType returns, so if the conversion throws on a wrongly typed
			// value, the field keeps its old value.
			self.is2D=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_target(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			pushValue(l,self.target);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_target(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			string v;
			checkType(l,2,out v);
			self.target=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isActionChild(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			pushValue(l,self.isActionChild);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_isActionChild(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			bool v;
			checkType(l,2,out v);
			self.isActionChild=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_guidePos(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			// guidePos is a Vector3 struct, so a copy is pushed. Changing its components in Lua
			// does not reach this object until the vector is assigned back through set_guidePos.
			pushValue(l,self.guidePos);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_guidePos(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.guidePos=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_distance(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			pushValue(l,self.distance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_distance(IntPtr l) {
		try {
			ClickData self=(ClickData)checkSelf(l);
			float v;
			// For data.distance = 2.5, slot 2 holds 2.5 and checkType stores it in v as the float
			// 2.5 before the assignment.
			checkType(l,2,out v);
			self.distance=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
		}
		return 0;
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"ClickData");
		// Passing a setter beside each getter makes every one of these five properties assignable
		// from Lua.
		addMember(l,"is2D",get_is2D,set_is2D,true);
		addMember(l,"target",get_target,set_target,true);
		addMember(l,"isActionChild",get_isActionChild,set_isActionChild,true);
		addMember(l,"guidePos",get_guidePos,set_guidePos,true);
		addMember(l,"distance",get_distance,set_distance,true);
		// The extra CameraDataBase type is passed as the base of ClickData's metatable, so members
		// registered for CameraDataBase can be looked up through a ClickData value.
		createTypeMetatable(l,constructor, typeof(ClickData),typeof(CameraDataBase));
	}
}
