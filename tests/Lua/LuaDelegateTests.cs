using SLua;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class LuaDelegateTests
{
    // UIEventTrigger's Lua name and its onPointerDown member are hidden strings.
    static readonly string Trigger = S.kcw();
    static readonly string OnPointerDown = S.kdf();

    static LuaState StartWith(out GameObject go)
    {
        World.Fresh();
        go = new GameObject("Button");
        LuaState state = LuaHost.Start();
        ((LuaFunction)state.doString("return function(go) t = " + Trigger + ".Get(go) end")).call(go);
        return state;
    }

    [Fact]
    public void LuaFunctionOnACallbackIsCalledWithItsArguments()
    {
        GameObject go;
        LuaState state = StartWith(out go);
        state.doString("t." + OnPointerDown + " = function(g) pressed = g end");

        go.GetComponent<UIEventTrigger>().OnPointerDown(null);

        Assert.Same(go, state.doString("return pressed"));
    }

    [Fact]
    public void HandlersAreAddedRemovedAndClearedAndTheirErrorsStayInLua()
    {
        GameObject go;
        LuaState state = StartWith(out go);
        UIEventTrigger trigger = go.GetComponent<UIEventTrigger>();
        string member = "t." + OnPointerDown;

        state.doString("n = 0 f = function() n = n + 1 end " + member + " = { '+=', f } " + member + " = { '+=', function() n = n + 10 end }");
        trigger.OnPointerDown(null);
        Assert.Equal(11L, state.doString("return n"));

        // The same Lua function gives the same delegate, so -= takes off the one added.
        state.doString(member + " = { '-=', f }");
        trigger.OnPointerDown(null);
        Assert.Equal(21L, state.doString("return n"));

        // A failing handler is reported, not thrown into the C# caller.
        state.doString(member + " = function() error('handler failed') end");
        trigger.OnPointerDown(null);

        state.doString(member + " = nil");
        Assert.Null(trigger.onPointerDown);
    }

    [Fact]
    public void ABoundListSortsAndFiltersWithLuaFunctions()
    {
        World.Fresh();
        LuaState state = LuaHost.Start();
        // A list type is registered at its generic name, cut at each dot.
        state.doString(@"local t = _G for k in ('System.Collections.Generic.List<System.Int32>'):gmatch('[^.]+') do t = t[k] end
            l = t() l:Add(5) l:Add(3) l:Insert(0, 9) l:Sort(function(x, y) return x - y end)");

        Assert.Equal(3L, state.doString("return l:getItem(0)"));
        Assert.Equal(2L, state.doString("return l:FindAll(function(x) return x < 9 end).Count"));
    }
}
