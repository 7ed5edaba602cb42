/*
 * Drives the SDK manager by invoking its message handlers with JSON, the way native messages
 * arrive. With a channel and a Lua module in place, the init, login and logout messages fill the
 * channel settings and store the credentials. They also call the Lua handlers, and a refused login
 * logs an error. With the SDK off, login, logout and SendInfo only log, and a login message does
 * not mark the player logged in.
 */
using ConfigTables;
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class PublisherSdkTests
{
    [Fact]
    public void TheSdksMessagesFillTheChannelAndReportLoginAndLogoutToLua()
    {
        World.Fresh();
        ConfigData.FreshChannel();
        SLua.LuaState lua = ConfigData.StartLua();
        // Each Lua function counts its calls in a global, which is read back later as "logins
        // logouts".
        ConfigData.Module(lua, S.hzl(), "{ ['" + S.iac() + "'] = function() logins = (logins or 0) + 1 end, ['" + S.hzx() + "'] = function() logouts = (logouts or 0) + 1 end }");
        QuametroSDKManager sdk = new GameObject("sdk").AddComponent<QuametroSDKManager>();

        SdkData.Send(sdk, "InitCallback", SdkData.Json(S.hyy(), S.hyz(), S.hzb(), "channel", S.hzc(), "1", S.hzd(), "2", S.hze(), "3", S.hzf(), "4", S.hzg(), "5", S.hys(), "6"));
        SdkData.Send(sdk, "LoginCallback", SdkData.Json(S.hyy(), S.hyz(), S.hza(), "", S.hzm(), "user", S.hzn(), "token"));
        Assert.True(QuametroSDKManager.IsLogin());
        SdkData.Send(sdk, "LogoutCallback", SdkData.Json(S.hyy(), S.hyz(), S.hza(), ""));

        ClientChannelManager channel = ClientChannelManager.GetInstance();
        // The six numeric strings sent at init come back as ints from the getters, in the order
        // they were sent.
        Assert.Equal(new object[] { "channel", 1, 2, 3, 4, 5, 6 }, new object[] { channel.GetVersion(), channel.GetGameId(), channel.GetPlatform(), channel.GetArea(), channel.GetChannel(), channel.GetAdId(), channel.GetAdType() });
        Assert.Equal(new[] { "user", "token" }, new[] { PlayerPrefs.GetString(S.iaa()), PlayerPrefs.GetString(S.iab()) });
        // Each handler ran exactly once.
        Assert.Equal("1 1", lua.doString("return logins .. ' ' .. logouts"));

        // A refused login is reported with the SDK's message.
        Assert.Equal(new[] { S.hzq() + "busy" }, ConfigData.Errors(() => SdkData.Send(sdk, "LoginCallback", SdkData.Json(S.hyy(), "0", S.hza(), "busy"))));
        Assert.False(QuametroSDKManager.IsLogin());
        Object.DestroyImmediate(sdk.gameObject);
    }

    [Fact]
    public void WithTheSdkOffLoginLogoutAndSendInfoOnlyLog()
    {
        World.Fresh();
        QuametroSDKManager sdk = new GameObject("sdk").AddComponent<QuametroSDKManager>();
        SdkData.Send(sdk, "LoginCallback", SdkData.Json(S.hyy(), S.hyz(), S.hza(), "", S.hzm(), "user", S.hzn(), "token"));

        Assert.False(QuametroSDKManager.UseSDK());
        // Logs captures Log and Error entries in order, one per call. SendInfo's message is a
        // prefix followed by its argument.
        Assert.Equal(new[] { S.hzh(), S.hzr(), S.iaq() + S.iar() },
            ConfigData.Logs(() => { QuametroSDKManager.Login(); QuametroSDKManager.Logout(true); QuametroSDKManager.SendInfo(S.iar()); }, LogType.Log, LogType.Error));
        Assert.False(QuametroSDKManager.IsLogin());
        Object.DestroyImmediate(sdk.gameObject);
    }
}
