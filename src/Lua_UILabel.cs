/*
 * Exposes UILabel to Lua through SLua. Each callback takes the label from stack slot 1 with
 * checkSelf, and setters read the new value from slot 2. A callback returns how many values it
 * pushed: 1 for getters and 0 for setters. reg builds the "UILabel" type table from these
 * callbacks, passing null where a member has no getter or setter. Any exception is turned into a
 * Lua error carrying its full text.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for UILabel. TextID and color are write-only, as the class has no getters for
/// them.
/// </summary>
public class Lua_UILabel : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_TextID(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.TextID=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Text(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,self.Text);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_text(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			pushValue(l,self.text);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_text(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			System.String v;
			checkType(l,2,out v);
			self.text=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_color(IntPtr l) {
		try {
			UILabel self=(UILabel)checkSelf(l);
			UnityEngine.Color v;
			checkType(l,2,out v);
			self.color=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"UILabel");
		addMember(l,"TextID",null,set_TextID,true);
		// "Text" gets only a getter and is a separate member from lowercase "text", which has
		// both; Lua keys are case-sensitive.
		addMember(l,"Text",get_Text,null,true);
		addMember(l,"text",get_text,set_text,true);
		addMember(l,"color",null,set_color,true);
		// MonoBehaviour is passed as the parent type, so members not listed here are looked up
		// through its binding.
		createTypeMetatable(l,null, typeof(UILabel),typeof(UnityEngine.MonoBehaviour));
	}
}
