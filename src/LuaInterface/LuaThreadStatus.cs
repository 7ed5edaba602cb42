/*
 * Lua status codes 1 through 5; success, which is 0, has no member here.
 */
namespace LuaInterface {
    public enum LuaThreadStatus {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5,
    }
}
