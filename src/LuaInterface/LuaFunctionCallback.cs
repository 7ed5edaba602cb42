namespace LuaInterface {
    /// <summary>
    /// Same signature as LuaCSFunction: a Lua state pointer in, an int out.
    /// </summary>
    public delegate int LuaFunctionCallback(System.IntPtr luaState);
}
