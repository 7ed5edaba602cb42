/*
 * Checks that GameLog's per-level switches and LogManager's enable switches each keep lines out of
 * the log file, set from C# and from Lua. Each check counts entries in the file. The finally block
 * turns every switch back on, because these static switches would otherwise carry over into later
 * tests.
 */
using ConfigTables;
using UnityEngine;
using Xunit;

public class LogSwitchTests
{
    [Fact]
    public void GameLogAndLogManagerSwitchesSilenceAndRestoreFromCSharpAndLua()
    {
        World.Fresh();
        SLua.LuaState lua = GameLua.Start();
        LogManager.Start();
        try
        {
            // n is taken after Start, so the startup lines are not counted.
            int n = LogFile.Entries();

            // From C#: GameLog's switch stops the line at the source, LogManager's at the file.
            GameLog.EnableWarning = false;
            GameLog.Warning("w");
            Assert.Equal(n, LogFile.Entries());
            GameLog.EnableWarning = true;
            LogManager.ErrorEnabled(false);
            GameLog.Error("e");
            Assert.Equal(n, LogFile.Entries());
            LogManager.ErrorEnabled(true);
            GameLog.Warning("w");
            GameLog.Error("e");
            // With both switches back on, the warning and the error each add one entry.
            Assert.Equal(n + 2, LogFile.Entries());

            // From Lua, through the two bindings.
            lua.doString("u.cd.DebugManager.isAllowLog = false u.cd.DebugManager.DebugLog('i') ConfigTables.LogManager.WarningEnabled(false)");
            Assert.False(GameLog.EnableInfo);
            Assert.Equal(false, lua.doString("return ConfigTables.LogManager.WarningEnabled()"));
            Debug.LogWarning("w");
            Assert.Equal(n + 2, LogFile.Entries());
            lua.doString("u.cd.DebugManager.isAllowLog = true u.cd.DebugManager.DebugLog('i') ConfigTables.LogManager.WarningEnabled(true)");
            Debug.LogWarning("w");
            // After re-enabling, the DebugLog('i') at 261 and this warning each add one entry, so
            // the count goes from n+2 to n+4.
            Assert.Equal(n + 4, LogFile.Entries());
            Assert.Equal(true, lua.doString("return u.cd.DebugManager.isAllowLog"));
        }
        finally
        {
            GameLog.EnableInfo = GameLog.EnableWarning = GameLog.EnableError = true;
            LogManager.LogEnabled(true);
            LogManager.WarningEnabled(true);
            LogManager.ErrorEnabled(true);
            LogManager.Stop();
        }
    }
}
