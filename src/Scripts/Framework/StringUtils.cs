/// <summary>
/// 时间显示: NumberTimeFormat(毫秒, "HH-MM-SS" / "HH-MM" / "DD-HH-MM") → "01:02:03" 等, 各段以 ':' 相连
/// </summary>
public static class StringUtils
{
	public static string NumberTimeFormat(long milliseconds, string format)
	{
		long total = milliseconds < 0 ? 0 : milliseconds / 1000;
		long days = total / 86400;
		string[] parts = format.Split('-');
		bool hasDays = System.Array.IndexOf(parts, "DD") >= 0;
		// Without a DD part, hours are not wrapped. For example, 90000000 ms is 90000 s:
		// "HH-MM-SS" gives "25:00:00", while "DD-HH-MM" gives "01:01:00".
		long hours = hasDays ? total % 86400 / 3600 : total / 3600;
		string result = string.Empty;
		foreach (string part in parts)
		{
			// Any part other than DD, HH or MM is read as seconds.
			long v = part == "DD" ? days : part == "HH" ? hours : part == "MM" ? total % 3600 / 60 : total % 60;
			result += (result.Length > 0 ? ":" : string.Empty) + v.ToString("00");
		}
		return result;
	}
}
