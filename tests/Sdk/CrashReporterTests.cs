/*
 * Checks that CrashReporterInitialize configures the crash agent on its first frame and that Lua
 * can change the user id afterwards.
 */
using UnityEngine;
using Xunit;
using S = Localization.StringTable;

public class CrashReporterTests
{
    [Fact]
    public void TheReporterIsConfiguredAtStartAndTakesTheUserFromLua()
    {
        World.Fresh();
        GameObject go = new GameObject("crash");
        go.AddComponent<CrashReporterInitialize>();
        // One frame runs the component's startup, which sets the agent's static fields.
        PlayerLoop.RunFrame();
        SLua.LuaState lua = ConfigData.StartLua();

        Assert.Equal(new object[] { S.GetString1060(), S.GetString1061(), S.GetString1061(), LogSeverity.LogError, false, true, false },
            new object[] { BuglyAgent.Channel, BuglyAgent.User, BuglyAgent.UserId, BuglyAgent.AutoReportLevel, BuglyAgent.AutoQuitApplication, BuglyAgent.ExceptionHandlerEnabled, BuglyAgent.DebugMode });
        Assert.Equal("LogInfo: " + S.GetString1062(), BuglyAgent.Logs[BuglyAgent.Logs.Count - 1]);

        // The Lua binding changes UserId, the only field checked after the call.
        lua.doString("CrashReporterInitialize.SetUserInfo('player7')");
        Assert.Equal("player7", BuglyAgent.UserId);
        Object.DestroyImmediate(go);
    }
}
