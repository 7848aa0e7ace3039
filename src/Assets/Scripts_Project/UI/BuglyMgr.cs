/*
 * Turns on crash reporting through BuglyAgent only when the app config's open_bugly equals 1: it
 * sets the app ID, version and channel, auto-reports exception-level logs, and installs the
 * exception handler last.
 */
using UnityEngine;

public class BuglyMgr : SingletonTemplate<BuglyMgr> 
{
    public void init()
    {
        if (AppConfigList.Current.open_bugly != 1)
            return;

        BuglyAgent.ConfigDebugMode(false);
        string version = GameConfig.VersionConfig.AppVer;
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
         
        BuglyAgent.ConfigDefault("android_bugly", version, null, 0);
        BuglyAgent.ConfigAutoReportLogLevel(LogSeverity.LogException);
        Logger.err("-----------Bugly Init Success-------------");

        BuglyAgent.EnableExceptionHandler();
    }
}
