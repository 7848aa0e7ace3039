/*
 * Writes every message to the Unity console. Once init has named a file, it also appends a
 * timestamped, level-tagged line to that file.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 游戏日志: 输出到控制台, init 打开文件日志后同时写入 日志目录/yyyy-MM-dd.log
/// </summary>
public static class Logger
{
	private static string mLogFile;

	public static void init(bool fileLog, string logDir)
	{
		// The file name uses the date at init time, so a session that runs past midnight keeps
		// writing to the first day's file.
		mLogFile = fileLog && !string.IsNullOrEmpty(logDir) ? Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log") : null;
	}

	public static void err(string msg)
	{
		Debug.LogError(msg);
		write("ERR", msg);
	}

	public static void dbg(string msg)
	{
		Debug.Log(msg);
		write("DBG", msg);
	}

	public static void log(string msg)
	{
		Debug.Log(msg);
		write("LOG", msg);
	}

	/// <summary>
	/// 只写文件(没有打开文件日志时不做任何事)
	/// </summary>
	internal static void write(string level, string msg)
	{
		if (mLogFile == null)
		{
			return;
		}
		try
		{
			File.AppendAllText(mLogFile, DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + msg + Environment.NewLine);
		}
		catch (IOException)
		{
		}
	}
}
