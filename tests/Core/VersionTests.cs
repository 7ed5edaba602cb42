using Game.Core;
using Xunit;

public class VersionTests
{
    [Fact]
    public void ParsesComparesAndFormats()
    {
        Version v = new Version("1.2.3");
        Assert.True(v.IsValid());
        Assert.Equal(new[] { 1, 2, 3 }, new[] { v.Major(), v.Minor(), v.Patch() });
        Assert.True(new Version("1.10.0") > v);
        Assert.True(new Version(1, 2, 3) == v);
        // The separator is a hidden string, so the text carries its marker.
        Assert.Equal("1" + Localization.StringTable.GetString804() + "2" + Localization.StringTable.GetString804() + "3", v.ToString());
    }
}
