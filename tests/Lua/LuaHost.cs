// Test helper: the Lua state LuaTableHandle runs, and the test data it is fed.
using System;
using System.Collections.Generic;
using System.Reflection;
using App;
using LuaInterface;
using SLua;

internal static class LuaHost
{
    /// <summary>Starts the Lua server as GameLifecycle.StartBase does and gives its state.</summary>
    public static LuaState Start()
    {
        LuaTableHandle.StartLuaServer();
        return State;
    }

    public static LuaState State
    {
        get { return (LuaState)typeof(LuaTableHandle).GetField("state", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
    }

    static Dictionary<string, byte[]> Bundles
    {
        get { return (Dictionary<string, byte[]>)typeof(Game.Core.ResourceLoader).GetField("bundleBytes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game.Core.ResourceLoader.Instance); }
    }

    /// <summary>Hands a Lua chunk to ResourceLoader under name, as a script bundle would.</summary>
    public static void Serve(string name, string source)
    {
        Bundles[name.ToLower()] = System.Text.Encoding.UTF8.GetBytes(source);
    }

    public static void Unserve(string name)
    {
        Bundles.Remove(name.ToLower());
    }

    /// <summary>
    /// The proxy-metatable chunk (hwl) and the proxy-setup chunk (hwn) are hidden Lua source, so
    /// with markers the bootstrap stops at hwl and never stores hwm and hwo in the module table.
    /// The test supplies their roles with its own Lua: a proxy reads and writes its target, which
    /// the setup function stores in the proxy under the target key (hww), where the C# side looks
    /// for it.
    /// </summary>
    public static void SupplyProxyChunks()
    {
        string target = Localization.StringTable.hww();
        IntPtr L = State.L;
        LuaDLL.lua_getfield(L, LuaIndexes.LUA_REGISTRYINDEX, Localization.StringTable.hwk());
        Load(L, "local key = '" + target + "' return { __index = function(p, k) return rawget(p, key)[k] end, __newindex = function(p, k, v) rawget(p, key)[k] = v end }");
        LuaDLL.lua_call(L, 0, 1);
        LuaDLL.lua_setfield(L, -2, Localization.StringTable.hwm());
        Load(L, "local t, p, pmt = ... rawset(p, '" + target + "', t) return setmetatable(p, pmt)");
        LuaDLL.lua_setfield(L, -2, Localization.StringTable.hwo());
        LuaDLL.lua_pop(L, 1);
    }

    static void Load(IntPtr L, string source)
    {
        if (LuaDLL.luaL_loadstring(L, source) != 0) { throw new System.InvalidOperationException(LuaDLL.lua_tostring(L, -1)); }
    }
}
