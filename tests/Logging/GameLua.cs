// Test helper: the game's Lua server with the two logging bindings registered (BindCustom, which
// registers them in the game, is not built).
using System.Reflection;

internal static class GameLua
{
    public static SLua.LuaState Start()
    {
        App.LuaTableHandle.StartLuaServer();
        var state = (SLua.LuaState)typeof(App.LuaTableHandle).GetField("state", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        Lua_DebugManager.reg(state.L);
        Lua_LogManager.reg(state.L);
        return state;
    }
}
