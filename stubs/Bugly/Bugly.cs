// Stand-in for the Tencent Bugly crash-reporting SDK for Unity (BuglyAgent, LogSeverity): it takes the game's settings and reports nothing.
public enum LogSeverity { LogException }

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable) { }
    public static void InitWithAppId(string appId) { }
    public static void ConfigDefault(string channel, string version, string user, long delay) { }
    public static void ConfigAutoReportLogLevel(LogSeverity level) { }
    public static void EnableExceptionHandler() { }
}
