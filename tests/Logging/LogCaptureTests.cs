using ConfigTables;
using Localization;
using UnityEngine;
using Xunit;

public class LogCaptureTests
{
    [Fact]
    public void StartCapturesEachLevelToTheFileUntilStop()
    {
        World.Fresh();
        string[] keys = { StringTable.GetText181(), StringTable.GetText182(), StringTable.GetText183(), StringTable.GetText189() };
        foreach (string key in keys)
        {
            QuametroSDKManager.SetSystemInfo(key, "unset");
        }

        LogManager.Start();
        try
        {
            // The device, path and platform dump (22 lines), then the started line.
            Assert.Equal(23, LogFile.Entries());
            Assert.Equal(Application.version, QuametroSDKManager.GetSystemInfo(keys[0]));
            Assert.Equal(Screen.width.ToString(), QuametroSDKManager.GetSystemInfo(keys[1]));
            Assert.Equal(Screen.height.ToString(), QuametroSDKManager.GetSystemInfo(keys[2]));
            // This platform is none of the four named ones, so the empty name is sent.
            Assert.Equal(string.Empty, QuametroSDKManager.GetSystemInfo(keys[3]));

            Debug.Log("info");
            Debug.LogWarning("warning");
            Debug.LogError("error");
            Assert.Equal(26, LogFile.Entries());
        }
        finally
        {
            LogManager.Stop();
        }
        // The stopped line is the last one; later lines are not captured.
        Assert.Equal(27, LogFile.Entries());
        Debug.Log("after");
        Assert.Equal(27, LogFile.Entries());
        Assert.False(LogManager.CaptureLogs());
    }
}
