using System.Collections.Generic;
using System.Reflection;
using App;
using SLua;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class LuaModuleTests
{
    [Fact]
    public void ModuleLoadsAndIsCalledAndReadThroughItsHandle()
    {
        World.Fresh();
        LuaHost.Start();
        LuaHost.SupplyProxyChunks();
        // A UIScript names its module by a prefix and its script file (none here), and calls the
        // module's functions with its game object.
        string name = S.GetString1033();
        LuaHost.Serve(name, "local name = ... return { name = name, limits = { max = 7 }, "
            + S.GetString933() + " = function(go) awoke = tostring(go) end }");
        try
        {
            // Required from Lua, as the base script does, through the global the bootstrap installed.
            Assert.Equal(7L, LuaHost.State.doString("return " + S.hwg() + "('" + name + "').limits.max"));
            UIScript ui = new GameObject("Panel").AddComponent<UIScript>();

            Assert.Equal(ui.gameObject.ToString(), LuaHost.State.doString("return awoke"));
            LuaTableHandle script = ui.GetScript();
            int max = 0;
            string loadedAs = null;
            Assert.True(script.TryGetInt("limits.max", ref max));
            Assert.True(script.TryGetString("name", ref loadedAs));
            Assert.Equal(7, max);
            Assert.Equal(name, loadedAs);
            Object.Destroy(ui.gameObject);
            PlayerLoop.RunFrame();
        }
        finally
        {
            LuaHost.Unserve(name);
        }
    }

    [Fact]
    public void TypedReadsFollowTheirRules()
    {
        World.Fresh();
        LuaHost.Start();
        LuaHost.SupplyProxyChunks();
        string name = S.GetText86();
        LuaHost.Serve(name, "return { f = 3.9, s = 5, list = { 1, 'x', 2.5 }, words = { 'a', 2, true } }");
        try
        {
            LuaTableHandle.RequireScript(name);
            LuaTableHandle h = LuaTableHandle.LoadExistingHandle(name);
            int i = 0;
            string text = null;
            var floats = new List<float>();
            var words = new List<string>();

            Assert.True(h.TryGetInt("f", ref i));
            Assert.Equal(3, i);
            Assert.True(h.TryGetString("s", ref text));
            Assert.Equal("5", text);
            // A nil on the way ends the walk with the default.
            Assert.False(h.TryGetInt("list.none.x", ref i, 9));
            Assert.Equal(9, i);
            Assert.True(h.TryGetFloatList("list", floats));
            floats.Sort();
            Assert.Equal(new[] { 1f, 2.5f }, floats);
            Assert.True(h.TryGetFloatList("words", words));
            words.Sort();
            Assert.Equal(new[] { "2", "a" }, words);
            LuaTableHandle.ReleaseHandle(h);
        }
        finally
        {
            LuaHost.Unserve(name);
        }
    }

    [Fact]
    public void ModulesThatCannotLoadGiveNoHandle()
    {
        World.Fresh();
        LuaHost.Start();
        string name = S.GetText86();
        LuaHost.Serve(name, "return {}");
        try
        {
            // With the markers alone the bootstrap never stored the proxy chunks, so no module loads.
            LuaTableHandle.RequireScript(name);
            Assert.Null(LuaTableHandle.LoadExistingHandle(name));

            LuaHost.Start();
            LuaHost.SupplyProxyChunks();
            LuaHost.Serve(name, "return 1");
            LuaTableHandle.RequireScript(name);
            Assert.Null(LuaTableHandle.LoadExistingHandle(name));
            // Never required (no chunk either).
            Assert.Null(LuaTableHandle.LoadExistingHandle(S.GetText86() + "x"));
        }
        finally
        {
            LuaHost.Unserve(name);
        }
    }

    [Fact]
    public void CollectorStepsAtMostOncePerInterval()
    {
        World.Fresh();
        Application.targetFrameRate = 2;
        LuaState state = LuaHost.Start();
        // World.Fresh put the clock back to 0, so forget the step time of an earlier test.
        typeof(LuaTableHandle).GetField("lastGcStepTime", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0f);
        // Only the steps asked for run now; each finished cycle finalizes a sentinel, which leaves
        // a new one behind.
        state.doString("collectgarbage() collectgarbage('stop') cycles = 0 local function sentinel() "
            + "setmetatable({}, { __gc = function() cycles = cycles + 1 sentinel() end }) end sentinel()");

        for (int i = 0; i < 200; i++) { LuaTableHandle.ThrottledGcStep(); }
        Assert.Equal(0L, state.doString("return cycles"));

        for (int i = 0; i < 200; i++)
        {
            PlayerLoop.RunFrame();
            LuaTableHandle.ThrottledGcStep();
        }
        Assert.NotEqual(0L, state.doString("return cycles"));
    }
}
