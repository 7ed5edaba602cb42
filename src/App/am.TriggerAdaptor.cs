namespace App {
    /// <summary>
    /// Exposed to Lua via SLua, so scripts see the values 0 to 3.
    /// </summary>
    [SLua.CustomLuaClass]
    public enum ClientState {
        Value0,
        Value1,
        Value2,
        Value3
    }
}
