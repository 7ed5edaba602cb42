/*
 * Exposes Game.Core.GameSettings to Lua as GameSetting: a static Instance, three boolean switches
 * read and written through getter and setter methods, and three read-only values. Every property
 * accessor except Instance resolves its target with checkSelf. Lua must therefore read them on a
 * GameSettings object such as GameSetting.Instance. reg registers the members and then ties the
 * table to the GameSettings type and its constructor.
 */
using System;
using LuaInterface;
using SLua;
public class Lua_GameSetting : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Game.Core.GameSettings o;
			o=new Game.Core.GameSettings();
			pushValue(l,o);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_Instance(IntPtr l) {
		try {
			pushValue(l,Game.Core.GameSettings.Instance);
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PauseMusic(IntPtr l) {
		try {
			// checkSelf takes the GameSettings object from stack index 1. Each read calls
			// GetPauseMusic, so nothing is cached on the Lua side.
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			pushValue(l,self.GetPauseMusic());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PauseMusic(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			System.Boolean v;
			// The assigned value sits at index 2 and must convert to Boolean before SetPauseMusic
			// receives it.
			checkType(l,2,out v);
			self.SetPauseMusic(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PauseSound(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			pushValue(l,self.GetPauseSound());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PauseSound(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.SetPauseSound(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_PauseShakeScreen(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			pushValue(l,self.GetPauseShakeScreen());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_PauseShakeScreen(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.SetPauseShakeScreen(v);
			return 0;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_LoginUserName(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			// Lua's LoginUserName maps to GetAccountName, and because reg gives it a null setter
			// it cannot be assigned.
			pushValue(l,self.GetAccountName());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CachePauseMusic(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			// CachePauseMusic has its own getter, separate from PauseMusic, and no setter, so Lua
			// can read it but not change it.
			pushValue(l,self.GetCachePauseMusic());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CachePauseSound(IntPtr l) {
		try {
			Game.Core.GameSettings self=(Game.Core.GameSettings)checkSelf(l);
			pushValue(l,self.GetCachePauseSound());
			return 1;
		}
		catch(Exception e) {
			LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	static public void reg(IntPtr l) {
		getTypeTable(l,"GameSetting");
		// The false flag makes Instance a static, read-only member; the true flag on the rest
		// makes them instance properties.
		addMember(l,"Instance",get_Instance,null,false);
		addMember(l,"PauseMusic",get_PauseMusic,set_PauseMusic,true);
		addMember(l,"PauseSound",get_PauseSound,set_PauseSound,true);
		addMember(l,"PauseShakeScreen",get_PauseShakeScreen,set_PauseShakeScreen,true);
		addMember(l,"LoginUserName",get_LoginUserName,null,true);
		addMember(l,"CachePauseMusic",get_CachePauseMusic,null,true);
		addMember(l,"CachePauseSound",get_CachePauseSound,null,true);
		// Binds GameSetting to Game.Core.GameSettings and the constructor above, and it must run
		// after every addMember.
		createTypeMetatable(l,constructor, typeof(Game.Core.GameSettings));
	}
}
