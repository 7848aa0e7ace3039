using System;

/// <summary>
/// 时间工具: 以服务器时间为准 (登录/心跳时由 setServerTime 校准), 单位为 Unix 毫秒/秒
/// </summary>
public static class TimeUtils
{
	private static long mServerOffset;

	/// <summary>
	/// 服务器当前时间(毫秒), 记下与本机时间的差
	/// </summary>
	public static void setServerTime(long serverMilliseconds)
	{
		mServerOffset = serverMilliseconds - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	/// <summary>
	/// 当前时间(毫秒); local 为 true 时取本机时间, 不做服务器校准
	/// </summary>
	public static long currentMilliseconds(bool local = false)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		return local ? now : now + mServerOffset;
	}

	public static int currentSeconds()
	{
		return (int)(currentMilliseconds() / 1000);
	}

	/// <summary>
	/// 今天(服务器日期, 本地时区)的 "时:分:秒" 时刻, 用于本地推送的定时
	/// </summary>
	public static DateTime getNotifyTime(string hms, int id)
	{
		DateTime today = DateTimeOffset.FromUnixTimeMilliseconds(currentMilliseconds()).LocalDateTime.Date;
		string[] parts = (hms ?? string.Empty).Split(new char[] { ':', '+', ',', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int h = 0, m = 0, s = 0;
		if (parts.Length > 0) int.TryParse(parts[0], out h);
		if (parts.Length > 1) int.TryParse(parts[1], out m);
		if (parts.Length > 2) int.TryParse(parts[2], out s);
		return today.AddHours(h).AddMinutes(m).AddSeconds(s);
	}
}
