/*
 * Default numbering runs from LUA_GCSTOP at 0 to LUA_GCSETSTEPMUL at 7, the order lua_gc expects.
 */
namespace LuaInterface {
    public enum LuaGCOptions {
        LUA_GCSTOP,
        LUA_GCRESTART,
        LUA_GCCOLLECT,
        LUA_GCCOUNT,
        LUA_GCCOUNTB,
        LUA_GCSTEP,
        LUA_GCSETPAUSE,
        LUA_GCSETSTEPMUL,
    }
}
