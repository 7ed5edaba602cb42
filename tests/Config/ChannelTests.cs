/*
 * Checks the channel fields and the bit, date and time helpers as Lua sees them, by running chunks
 * in the game's Lua server and comparing their results.
 */
using System;
using ConfigTables;
using Xunit;
using S = Localization.StringTable;

public class ChannelTests
{
    [Fact]
    public void LuaReadsTheChannelInfoAndTheBitDateAndTimeHelpers()
    {
        World.Fresh();
        ConfigData.FreshChannel();
        ClientChannelManager.GetInstance().Initialize("channel", 1, 2, 3, 4, 5, 6);
        // This second Initialize leaves the values of the first in place, as no 9 appears in the
        // expected text.
        ClientChannelManager.GetInstance().Initialize("later", 9, 9, 9, 9, 9, 9);
        SLua.LuaState lua = ConfigData.StartLua();

        object channel = lua.doString(
            "local c = ClientChannelManager.Instance " +
            "return c.Version .. c.GameId .. c.Platform .. c.Area .. c.Channel .. c.AdId .. c.AdType .. c.OsId");
        object bits = lua.doString(
            "local F = FunctionToLua " +
            "return tostring(F.BitOperation(5, 2)) .. tostring(F.BitOperation(5, 1)) .. ' ' .. F.GetHighBitData(0x12345678) .. ' ' .. F.GetLowBitData(0x12345678) .. ' ' .. F.UINT_MAX");
        DateTime now = DateTime.Now;
        object date = lua.doString(
            "local d = FunctionToLua.GetTimeDate() " +
            "return d." + S.YearFieldName() + " * 10000 + d." + S.MonthFieldName() + " * 100 + d." + S.MaxDayFieldName());
        object seconds = lua.doString("return FunctionToLua.CurDaySecond");

        Assert.Equal("channel1234561", channel);
        // 5 is binary 101, so bit 2 is set and bit 1 is not. 0x12345678 splits into a high part
        // 0x1234 = 4660 and a low part 0x5678 = 22136.
        Assert.Equal("truefalse 4660 22136 4294967295", bits);
        Assert.Equal((long)(now.Year * 10000 + now.Month * 100 + DateTime.DaysInMonth(now.Year, now.Month)), date);
        // Allows 5 seconds either side, since the Lua value and now are read at different moments.
        Assert.InRange((long)seconds, (long)now.TimeOfDay.TotalSeconds - 5, (long)now.TimeOfDay.TotalSeconds + 5);
    }
}
