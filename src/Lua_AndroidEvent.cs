/*
 * Scripts call the manager's members with colon syntax on the object they get from avo. Each
 * callback takes that object from stack slot 1 with checkSelf and any argument from slot 2, then
 * forwards the call and returns how many results it pushed. reg registers the methods, then two
 * properties: a static one with only a getter, and an instance one that scripts can both read and
 * write.
 */
using System;
using SLua;
using lua = LuaInterface;
/// <summary>
/// Lua binding for ConfigTables.AndroidEventManager, the back-key panel stack. The instance is
/// reached through the static avo; the constructor is private, so none is bound.
/// </summary>
public class Lua_AndroidEvent : LuaObject {
	/// <summary>
	/// awf returns an enum, which is pushed as its integer value, so scripts compare it with
	/// numbers.
	/// </summary>
	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int awf(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			var ret=self.awf();
			pushEnum(l,(int)ret);
			return 1;
		}
		catch(Exception e) {
			// The exception's text, stack trace included, becomes a Lua error in the calling
			// script.
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int avw(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			Game.Core.SceneType a1;
			// checkEnum reads slot 2 into a Game.Core.SceneType, so scripts pass the enum's
			// numeric value.
			checkEnum(l,2,out a1);
			self.avw(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ResetPanels(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			// Methods with no arguments and no result only forward the call and return 0, so Lua
			// gets nothing back.
			self.ResetPanels();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int CloseAllPanels(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.CloseAllPanels();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int HandleBackKey(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.HandleBackKey();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int GoBack(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.GoBack();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int OpenMainMenu(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.OpenMainMenu();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int TogglePanel(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.TogglePanel();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int ClearPanels(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.ClearPanels();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int PushPanel(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			UnityEngine.GameObject a1;
			// The generic checkType reads slot 2 as a Unity GameObject; RemovePanel reads its
			// argument the same way.
			checkType<UnityEngine.GameObject>(l,2,out a1);
			self.PushPanel(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int RemovePanel(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			UnityEngine.GameObject a1;
			checkType<UnityEngine.GameObject>(l,2,out a1);
			self.RemovePanel(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int LoadPanel(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			System.String a1;
			// LoadPanel takes a string from slot 2 and passes it to the manager unchanged.
			checkType(l,2,out a1);
			self.LoadPanel(a1);
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int awh(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			self.awh();
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_avo(IntPtr l) {
		try {
			// avo is static, so no self is read, and each read pushes the field's current value.
			pushValue(l,ConfigTables.AndroidEventManager.avo);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int get_isLocked(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			// isLocked is read from and written to the instance in slot 1; the setter below takes
			// the new bool from slot 2.
			pushValue(l,self.isLocked);
			return 1;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	[lua.MonoPInvokeCallback(typeof(lua.LuaCSFunction))]
	static public int set_isLocked(IntPtr l) {
		try {
			ConfigTables.AndroidEventManager self=(ConfigTables.AndroidEventManager)checkSelf(l);
			System.Boolean v;
			checkType(l,2,out v);
			self.isLocked=v;
			return 0;
		}
		catch(Exception e) {
			lua.LuaDLL.luaL_error(l,e.ToString());
			return 0;
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"AndroidEvent");
		// Each addMember here registers one callback under its C# method name, awf, avw and awh
		// included.
		addMember(l,awf);
		addMember(l,avw);
		addMember(l,ResetPanels);
		addMember(l,CloseAllPanels);
		addMember(l,HandleBackKey);
		addMember(l,GoBack);
		addMember(l,OpenMainMenu);
		addMember(l,TogglePanel);
		addMember(l,ClearPanels);
		addMember(l,PushPanel);
		addMember(l,RemovePanel);
		addMember(l,LoadPanel);
		addMember(l,awh);
		// The final false registers avo as static, and the null setter leaves it read-only in Lua.
		addMember(l,"avo",get_avo,null,false);
		// true registers isLocked on instances, with both a getter and a setter.
		addMember(l,"isLocked",get_isLocked,set_isLocked,true);
		// Ties the table to the manager's C# type, so instances pushed to Lua use the members
		// registered here.
		createTypeMetatable(l,null, typeof(ConfigTables.AndroidEventManager));
	}
}
