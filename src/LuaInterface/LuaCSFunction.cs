/*
 * Matches the Lua C API function shape: takes the state pointer and returns the number of results
 * pushed.
 */
namespace LuaInterface {
    public delegate int LuaCSFunction(System.IntPtr luaState);
}
