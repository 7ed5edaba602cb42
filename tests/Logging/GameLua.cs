// Test helper: the game's Lua server, with the game's bindings (the logging ones among them).
using System.Reflection;

internal static class GameLua
{
    public static SLua.LuaState Start()
    {
        App.LuaTableHandle.StartLuaServer();
        var state = (SLua.LuaState)typeof(App.LuaTableHandle).GetField("state", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        return state;
    }
}
