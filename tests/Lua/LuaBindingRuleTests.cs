using Game.Core;
using SLua;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class LuaBindingRuleTests
{
    static LuaState Start()
    {
        World.Fresh();
        LuaState state = LuaHost.Start();
        return state;
    }

    static void Give(LuaState state, string global, object value)
    {
        ((LuaFunction)state.doString("return function(v) " + global + " = v end")).call(value);
    }

    [Fact]
    public void WrongArgumentTypesAreLuaErrors()
    {
        LuaState state = Start();
        Give(state, "go", new GameObject("Button"));
        state.doString("b = xk8h.ByteBuffer.CreateByteBuffer(8)");

        Assert.Equal("bad argument #2 (number expected, got string)",
            state.doString("local ok, e = pcall(b.WriteInt, b, 'x') return e"));
        Assert.Equal("bad argument #2 (App.PooledByteBuffer expected, got UIEventTrigger)",
            state.doString("local ok, e = pcall(b.WriteByteBuffer, b, " + S.kcw() + ".Get(go)) return e"));
        state.doString("xk8h.ByteBuffer.DeleteByteBuffer(b)");
    }

    [Fact]
    public void EnumsAreNumbers()
    {
        LuaState state = Start();
        Assert.Equal(3L, state.doString("return ENUM_CLIENT_STATE.PLAY"));

        GameObject go = new GameObject("Button");
        Give(state, "go", go);
        string member = S.kcw() + ".Get(go)." + S.kcx();
        state.doString(member + " = 4");
        Assert.Equal(TriggerEventType.OneClick, go.GetComponent<UIEventTrigger>().uiEventType);
        Assert.Equal(4L, state.doString("return " + member));
    }

    [Fact]
    public void OneObjectIsOneUserdata()
    {
        LuaState state = Start();
        GameObject go = new GameObject("Button");
        Give(state, "go", go);
        Give(state, "other", new GameObject("Other"));
        string get = S.kcw() + ".Get";

        Assert.Equal(true, state.doString("return rawequal(" + get + "(go), " + get + "(go))"));
        Assert.Equal(false, state.doString("return rawequal(" + get + "(go), " + get + "(other))"));
        // Once Lua drops the userdata it is collected, and the object gets a new one when pushed again.
        state.doString("collectgarbage() collectgarbage()");
        Assert.Same(go.GetComponent<UIEventTrigger>(), state.doString("return " + get + "(go)"));
    }

    [Fact]
    public void ChildReachesItsParentsMembers()
    {
        LuaState state = Start();

        var drag = (App.Drags.DragData)state.doString("local d = DragData() d.is2D = false d.target = 'card' d.editorCardWithGroup = true return d");
        Assert.False(drag.is2D);
        Assert.Equal("card", drag.target);
        Assert.True(drag.editorCardWithGroup);
        Assert.Equal(false, state.doString("local d = DragData() d.is2D = false return d.is2D"));
        Assert.Contains("cannot be set", (string)state.doString("local ok, e = pcall(function() DragData().unknown = 1 end) return e"));
    }
}
