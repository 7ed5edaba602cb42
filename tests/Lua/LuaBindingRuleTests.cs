/*
 * Checks that bound C# methods called from Lua with wrong argument types raise catchable Lua
 * errors with "bad argument" messages.
 */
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

    /// <summary>
    /// Sets a Lua global to a C# object by compiling a setter function and calling it, since an
    /// object cannot be written into Lua source text.
    /// </summary>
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

        // The bad value is argument #2 because the buffer itself is argument #1 when the method is
        // called through pcall.
        Assert.Equal("bad argument #2 (number expected, got string)",
            state.doString("local ok, e = pcall(b.WriteInt, b, 'x') return e"));
        Assert.Equal("bad argument #2 (App.PooledByteBuffer expected, got UIEventTrigger)",
            state.doString("local ok, e = pcall(b.WriteByteBuffer, b, " + S.kcw() + ".Get(go)) return e"));
        state.doString("xk8h.ByteBuffer.DeleteByteBuffer(b)");
    }
}
