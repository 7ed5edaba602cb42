using SLua;
using Xunit;

public class LuaServerTests
{
    [Fact]
    public void ServerRunsBoundClassesFromLua()
    {
        World.Fresh();
        LuaState state = LuaHost.Start();

        // The bootstrap installed its entry points, Require among them.
        Assert.Equal("function", state.doString("return type(" + Localization.StringTable.hwg() + ")"));

        state.doString("b = xk8h.ByteBuffer.CreateByteBuffer(16) b:WriteInt(-7) b:WriteString('abc')");
        Assert.Equal(-7L, state.doString("return b:ReadInt()"));
        Assert.Equal("abc", state.doString("return b:ReadString()"));
        Assert.Equal(false, state.doString("return b.IsHaveData"));

        // Reading past the end throws in C#; Lua gets it as an error it can catch.
        string error = (string)state.doString("local ok, e = pcall(b.ReadInt, b) return ok and '' or e");
        Assert.Contains("Exception", error);
        state.doString("xk8h.ByteBuffer.DeleteByteBuffer(b) b = nil");
    }
}
