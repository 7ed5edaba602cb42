namespace LuaInterface {
    /// <summary>
    /// Matches the lua_Reader callback shape: returns the next piece of chunk text and reports its
    /// size through the ref parameter.
    /// </summary>
    public delegate string LuaChunkReader(System.IntPtr luaState, ref ReaderInfo data, ref uint size);
}
