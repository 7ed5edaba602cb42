/*
 * Exposes Game.Core.LanguageManager2 to Lua under the name "LanguageChangeClass", with a static
 * read-only Instance and instance members used on an object. Scripts can load fonts by index or by
 * asset name, read or replace the font field, and attach functions to the LanguageChanged event.
 * Lua can write that event but not read it.
 */
using System;
using LuaInterface;
using SLua;
/// <summary>
/// Lua binding for Game.Core.LanguageManager2: the language-change event (set, add or remove a
/// function), the current font and the font loads.
/// </summary>
public class Lua_LanguageChangeClass : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Game.Core.LanguageManager2 o=new Game.Core.LanguageManager2();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadCurrentFont(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			self.LoadCurrentFont();
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadFont(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			System.Int32 a1;
			checkType(l,2,out a1);
			self.LoadFont(a1);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadFontAsset(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			Callbacks.AssetLoadCallback a2;
			// The Lua function in slot 3 is wrapped as a Callbacks.AssetLoadCallback delegate, so
			// the load can report back into Lua when the callback is invoked.
			LuaDelegation.checkDelegate(l,3,out a2);
			self.LoadFontAsset(a1,a2);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			// This is a static getter: no self is read from the stack, and the current value of
			// Instance is pushed.
			pushValue(l,Game.Core.LanguageManager2.Instance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_LanguageChanged(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			Callbacks.IntAction v;
			// checkDelegate reads the Lua function in slot 2 and reports the operation: 0 replaces
			// every handler, 1 adds v and 2 removes it. Any other code leaves the event unchanged.
			int op=LuaDelegation.checkDelegate(l,2,out v);
			if(op==0) self.LanguageChanged=v;
			else if(op==1) self.LanguageChanged+=v;
			else if(op==2) self.LanguageChanged-=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_font(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			pushValue(l,self.font);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_font(IntPtr l) {
		try {
			Game.Core.LanguageManager2 self=(Game.Core.LanguageManager2)checkSelf(l);
			UnityEngine.Font v;
			checkType(l,2,out v);
			self.font=v;
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"LanguageChangeClass");
		addMember(l,LoadCurrentFont);
		addMember(l,LoadFont);
		addMember(l,LoadFontAsset);
		addMember(l,"Instance",get_Instance,null,false);
		// The null getter makes LanguageChanged write-only from Lua. "Instance" is registered with
		// false, so it lives on the type rather than on objects.
		addMember(l,"LanguageChanged",null,set_LanguageChanged,true);
		addMember(l,"font",get_font,set_font,true);
		createTypeMetatable(l,constructor, typeof(Game.Core.LanguageManager2));
	}
}
