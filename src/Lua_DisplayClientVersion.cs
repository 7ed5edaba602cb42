/*
 * Gives Lua scripts read access to the static version numbers and strings that GameVersion reports
 * for the application and for its assets. reg registers the type under the Lua name
 * DisplayClientVersion, which differs from the C# class name, adds ten static query callbacks and
 * finishes with the constructor metatable. Each query reads no arguments from Lua and pushes
 * exactly one value. Major, minor and revision come back as ints, and pre-release and build come
 * back as strings.
 */
using Game.Core;

public class Lua_DisplayClientVersion : SLua.LuaObject {
	public Lua_DisplayClientVersion() {}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int constructor(System.IntPtr l) {
		try {
			// Lua can still construct a GameVersion instance, though every query registered below
			// is static and needs no object.
			GameVersion o=new GameVersion();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AppMajor_s(System.IntPtr l) {
		try {
			int o;
			// No argument is read from the stack; the static result is pushed as a Lua number.
			o=GameVersion.AppMajor();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AppMinor_s(System.IntPtr l) {
		try {
			int o;
			o=GameVersion.AppMinor();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AppRevision_s(System.IntPtr l) {
		try {
			int o;
			o=GameVersion.AppRevision();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AppPreRelease_s(System.IntPtr l) {
		try {
			string o;
			// Pre-release and build parts are strings rather than ints, so scripts receive Lua
			// strings for these two of each group of five.
			o=GameVersion.AppPreRelease();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AppBuild_s(System.IntPtr l) {
		try {
			string o;
			o=GameVersion.AppBuild();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AssetsMajor_s(System.IntPtr l) {
		try {
			int o;
			// The Assets group mirrors the App group, calling the matching GameVersion Assets
			// method in each callback.
			o=GameVersion.AssetsMajor();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AssetsMinor_s(System.IntPtr l) {
		try {
			int o;
			o=GameVersion.AssetsMinor();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AssetsRevision_s(System.IntPtr l) {
		try {
			int o;
			o=GameVersion.AssetsRevision();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AssetsPreRelease_s(System.IntPtr l) {
		try {
			string o;
			o=GameVersion.AssetsPreRelease();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	public static int AssetsBuild_s(System.IntPtr l) {
		try {
			string o;
			o=GameVersion.AssetsBuild();
			SLua.LuaObject.pushValue(l,o);
			return 1;
		}
		catch(System.Exception e) {
			LuaInterface.LuaDLL.luaL_error(l, e.ToString());
			return 0;
		}
	}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getTypeTable(l,"DisplayClientVersion");
		// addMember takes the Lua name from the method name. The _s suffix marks a static
		// function, which is registered on the type with the suffix removed, so Lua calls
		// DisplayClientVersion.AppMajor().
		SLua.LuaObject.addMember(l,AppMajor_s);
		SLua.LuaObject.addMember(l,AppMinor_s);
		SLua.LuaObject.addMember(l,AppRevision_s);
		SLua.LuaObject.addMember(l,AppPreRelease_s);
		SLua.LuaObject.addMember(l,AppBuild_s);
		SLua.LuaObject.addMember(l,AssetsMajor_s);
		SLua.LuaObject.addMember(l,AssetsMinor_s);
		SLua.LuaObject.addMember(l,AssetsRevision_s);
		SLua.LuaObject.addMember(l,AssetsPreRelease_s);
		SLua.LuaObject.addMember(l,AssetsBuild_s);
		// No parent type is passed, so unlike the DialogData and DragData bindings, GameVersion
		// gets no inherited Lua members.
		SLua.LuaObject.createTypeMetatable(l,constructor, typeof(GameVersion));
	}
}
