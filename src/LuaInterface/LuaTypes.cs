/*
 * Lua type tags as lua_type returns them, from LUA_TNONE at -1 for an invalid stack index up to
 * LUA_TTHREAD at 8.
 */
namespace LuaInterface {
    public enum LuaTypes : int {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }
}
