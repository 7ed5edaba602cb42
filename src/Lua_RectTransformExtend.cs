/*
 * Exposes the RectTransformExtend component to Lua: seven layout methods and ten read-write
 * fields. The fields are the four stretch edges, posX, posY, width, hight, enableSet and
 * anchorsType. Instance callbacks take the component from slot 1 and their arguments from slot 2
 * on, in the same order as the C# parameters. Getters return one value and setters return none.
 * anchorsType crosses the boundary as an integer through pushEnum and checkEnum. There is no
 * constructor, so scripts reach the component only through existing objects.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for the RectTransformExtend layout component.
/// </summary>
public class Lua_RectTransformExtend : LuaObject {
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetLeftMiddleRight(IntPtr l) {
		try {
			// From Lua this is called as comp:SetLeftMiddleRight(a, b, c, d). The colon passes
			// comp as slot 1, so the four floats sit in slots 2 to 5.
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			System.Single a4;
			// All four values are read before the call, so a bad fourth argument raises the error
			// before SetLeftMiddleRight runs.
			checkType(l,5,out a4);
			self.SetLeftMiddleRight(a1,a2,a3,a4);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetPosX(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single a1;
			// Only one float is read; any further Lua arguments are ignored.
			checkType(l,2,out a1);
			self.SetPosX(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int StretchLeftCenterRight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			// Only the component itself is read here, and any further Lua arguments are ignored.
			self.StretchLeftCenterRight();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int StretchBottomMiddleTop(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			self.StretchBottomMiddleTop();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetStretchStretch(IntPtr l) {
		try {
			// lua_gettop counts the component as well, so argc is one more than the number of
			// floats. comp:SetStretchStretch() gives 1, and comp:SetStretchStretch(0, 0, 10, 10)
			// gives 5.
			int argc = lua.LuaDLL.lua_gettop(l);
			if(argc==1){
				RectTransformExtend self=(RectTransformExtend)checkSelf(l);
				self.SetStretchStretch();
				return 0;
			}
			else if(argc==5){
				RectTransformExtend self=(RectTransformExtend)checkSelf(l);
				System.Single a1;
				checkType(l,2,out a1);
				System.Single a2;
				checkType(l,3,out a2);
				System.Single a3;
				checkType(l,4,out a3);
				System.Single a4;
				checkType(l,5,out a4);
				self.SetStretchStretch(a1,a2,a3,a4);
				return 0;
			}
			// Any other count raises this Lua error instead of choosing an overload. For example,
			// comp:SetStretchStretch(1, 2) gives argc 3.
			lua.LuaDLL.luaL_error(l,"No matched override function SetStretchStretch to call");
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetWidthHight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			UnityEngine.Vector2 a1;
			checkType(l,2,out a1);
			UnityEngine.Vector3 a2;
			checkType(l,3,out a2);
			self.SetWidthHight(a1,a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int SetWidthHeight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			// Width and height are passed as two plain floats, read from slots 2 and 3.
			self.SetWidthHeight(a1,a2);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_stretchLeft(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.stretchLeft);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_stretchLeft(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// Setters assign the field directly and push nothing, so each one returns 0.
			self.stretchLeft=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_stretchTop(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.stretchTop);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_stretchTop(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.stretchTop=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_stretchRight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.stretchRight);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_stretchRight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.stretchRight=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_stretchBottom(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.stretchBottom);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_stretchBottom(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.stretchBottom=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_posX(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.posX);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_posX(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.posX=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_posY(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.posY);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_posY(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.posY=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_width(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.width);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_width(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.width=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_hight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.hight);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_hight(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			self.hight=v;
			// The field is spelled hight and is registered under that same name, so Lua reads and
			// writes comp.hight, not comp.height.
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_enableSet(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			pushValue(l,self.enableSet);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_enableSet(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			// enableSet is read from slot 2 as a Boolean.
			self.enableSet=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_anchorsType(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			// The enum is pushed as its underlying int, so a script sees a number rather than a
			// name. A preset whose value is 2 reads back as 2.
			pushEnum(l,(int)self.anchorsType);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_anchorsType(IntPtr l) {
		try {
			RectTransformExtend self=(RectTransformExtend)checkSelf(l);
			Game.Core.AnchorsPreset v;
			// checkEnum converts the number in slot 2 back to Game.Core.AnchorsPreset. A script
			// writes the same integer value that the getter returns.
			checkEnum(l,2,out v);
			self.anchorsType=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"RectTransformExtend");
		addMember(l,SetLeftMiddleRight);
		addMember(l,SetPosX);
		addMember(l,StretchLeftCenterRight);
		addMember(l,StretchBottomMiddleTop);
		addMember(l,SetStretchStretch);
		addMember(l,SetWidthHight);
		addMember(l,SetWidthHeight);
		// Each true flag binds the field to instances, so it is read and written on a component
		// object, not on the RectTransformExtend table.
		addMember(l,"stretchLeft",get_stretchLeft,set_stretchLeft,true);
		addMember(l,"stretchTop",get_stretchTop,set_stretchTop,true);
		addMember(l,"stretchRight",get_stretchRight,set_stretchRight,true);
		addMember(l,"stretchBottom",get_stretchBottom,set_stretchBottom,true);
		addMember(l,"posX",get_posX,set_posX,true);
		addMember(l,"posY",get_posY,set_posY,true);
		addMember(l,"width",get_width,set_width,true);
		addMember(l,"hight",get_hight,set_hight,true);
		addMember(l,"enableSet",get_enableSet,set_enableSet,true);
		addMember(l,"anchorsType",get_anchorsType,set_anchorsType,true);
		// The constructor is null, so RectTransformExtend() is not callable from Lua.
		createTypeMetatable(l,null, typeof(RectTransformExtend),typeof(UnityEngine.MonoBehaviour));
	}
}
