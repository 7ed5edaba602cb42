/*
 * Exposes four properties of Game.Core.CameraDataBase to Lua as read-write fields under the Lua
 * name "GuideData". Each property has a get_ function that pushes the current value and returns 1.
 * Its set_ function reads the new value from slot 2, assigns it and returns 0 because nothing is
 * given back. reg pairs each getter with its setter, and the constructor lets scripts build a
 * fresh instance by calling the type.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the guide step base class; ClickData, DialogData and MoveCameraData name it
/// as their parent, so these fields are also read and written through them.
/// </summary>
public class Lua_GuideData : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			// No arguments are read; the object is built with its parameterless constructor.
			Game.Core.CameraDataBase o;
			o=new Game.Core.CameraDataBase();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Category(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			// The enum goes out as its integer, so scripts compare Category with numbers.
			pushEnum(l,(int)self.Category);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Category(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			Game.Core.GuideType v;
			// checkEnum converts the number in slot 2 back to Game.Core.GuideType, so set_Category
			// accepts what get_Category returns.
			checkEnum(l,2,out v);
			self.Category=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Elapsed(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			pushValue(l,self.Elapsed);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Elapsed(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Elapsed=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Distance(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			pushValue(l,self.Distance);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Distance(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.Distance=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_Offset(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			pushValue(l,self.Offset);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_Offset(IntPtr l) {
		try {
			Game.Core.CameraDataBase self=(Game.Core.CameraDataBase)checkSelf(l);
			UnityEngine.Vector3 v;
			// Offset is a UnityEngine.Vector3 value type, so the property is given a whole new
			// vector. Changing a component of the value read through get_Offset does not reach the
			// object until it is assigned back here.
			checkType(l,2,out v);
			self.Offset=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"GuideData");
		// The last argument marks the member as an instance property, so it is reached through an
		// object rather than through the type table.
		addMember(l,"Category",get_Category,set_Category,true);
		addMember(l,"Elapsed",get_Elapsed,set_Elapsed,true);
		addMember(l,"Distance",get_Distance,set_Distance,true);
		addMember(l,"Offset",get_Offset,set_Offset,true);
		createTypeMetatable(l,constructor, typeof(Game.Core.CameraDataBase));
	}
}
