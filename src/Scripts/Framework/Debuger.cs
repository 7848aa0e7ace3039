/*
 * Sends errors through Logger and copies engine log messages to the log file, with stack traces
 * for errors and exceptions.
 */
using UnityEngine;

/// <summary>
/// 调试输出: Err 报错; OnSystemLog 把引擎日志记入日志文件
/// </summary>
public static class Debuger
{
	public static void Err(string msg)
	{
		Logger.err(msg);
	}

	public static void OnSystemLog(string logString, string stackTrace, LogType type)
	{
		Logger.write(type.ToString(), type == LogType.Exception || type == LogType.Error ? logString + "\n" + stackTrace : logString);
	}
}
