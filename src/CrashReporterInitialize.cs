/*
 * Sets up the Bugly crash reporter once, from Start. Debug output is off, errors and worse are
 * reported automatically, the app keeps running after a caught exception, and the user id comes
 * from the string table. SetUserInfo can replace that id later, and SLua's CustomLuaClass makes
 * the class reachable from Lua.
 */
using SLua;
using UnityEngine;


[CustomLuaClass]
public class CrashReporterInitialize : MonoBehaviour
{
	private const string BuglyAppIDForiOS = "YOUR_BUGLY_IOS_APP_ID";

	private const string BuglyAppIDForAndroid = "YOUR_BUGLY_ANDROID_APP_ID";

	private void Start()
	{
		this.InitBuglySDK();
	}

	private void InitBuglySDK()
	{
		BuglyAgent.ConfigDebugMode(false);
		BuglyAgent.ConfigDefault(Localization.StringTable.GetString1060(), null, Localization.StringTable.GetString1061(), 0L);
		BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogError);
		BuglyAgent.ConfigAutoQuitApplication(false);
		BuglyAgent.RegisterLogCallback(null);
		BuglyAgent.SetUserId(Localization.StringTable.GetString1061());
		BuglyAgent.EnableExceptionHandler();
		BuglyAgent.PrintLog(LogSeverity.LogInfo, Localization.StringTable.GetString1062(), new object[0]);
	}

	public static void SetUserInfo(string userInfo)
	{
		BuglyAgent.SetUserId(userInfo);
	}
}
