/// <summary>
/// Publishes ENUM_CLIENT_STATE to Lua as a table of four names mapped to 0 through 3, popping the
/// table afterwards.
/// </summary>
public class Lua_ENUM_CLIENT_STATE : SLua.LuaObject {
	public Lua_ENUM_CLIENT_STATE() {}
	public static void reg(System.IntPtr l) {
		SLua.LuaObject.getEnumTable(l,"ENUM_CLIENT_STATE");
		SLua.LuaObject.addMember(l,0,"LOADGAMERESOURCE");
		SLua.LuaObject.addMember(l,1,"LOADULTIMATE");
		SLua.LuaObject.addMember(l,2,"COUNTDOWN");
		SLua.LuaObject.addMember(l,3,"PLAY");
		LuaInterface.LuaDLL.lua_pop(l,1);
	}
}
