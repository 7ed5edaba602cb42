using Game.Core;
using Xunit;

public class VersionTests
{
    [Fact]
    public void ParsesAndCompares()
    {
        Version v = new Version("1.2.3");
        Assert.True(v.IsValid());
        Assert.Equal(1, v.Major());
        Assert.True(new Version("1.10.0") > v);
    }
}
