/*
 * Converts server-sent text for display. Text whose first '|' segment is a positive language id is
 * looked up and formatted with the remaining segments; any other text only has literal "\n"
 * sequences turned into newlines. Chat words reuse that path by prefixing their name id to the
 * content. The file also formats timestamps relative to today, turns Text into clickable
 * underlined links, finds and optionally recolours the first "(x,y)" coordinate, and masks
 * table-listed words with asterisks.
 */
using System;
using System.Text.RegularExpressions;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 文字: 服务器下发文字的本地化, 聊天/邮件时间, 坐标链接, 敏感词过滤
/// </summary>
public static partial class ToolsEx
{
	/// <summary>
	/// 服务器下发的文字 (公告/邮件/聊天/联盟日志): 形如 "语言id" 或 "语言id|参数1|参数2..." 时取语言表并填参数
	/// (同 CompleteNotice 的 languageId + para), 其余原样; 都把 "\n" 字样换成换行
	/// </summary>
	public static string getServerToClientStr(this string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return string.Empty;
		}
		string[] parts = str.Split('|');
		int languageId;
		// For "1001|abc|3", languageId is 1001 and the parameters {"abc", "3"} fill {0} and {1}.
		// Text such as "hello" or "0|x" falls through to the plain branch.
		if (int.TryParse(parts[0], out languageId) && languageId > 0)
		{
			string content = BeanFactory.getLanguageContent(languageId);
			if (parts.Length > 1)
			{
				object[] paras = new object[parts.Length - 1];
				// Copying string elements into an object[] is needed because string.Format's
				// params overload takes objects.
				Array.Copy(parts, 1, paras, 0, paras.Length);
				content = string.Format(content, paras);
			}
			return content;
		}
		return str.Replace("\\n", "\n");
	}

	/// <summary>聊天文字: name 为语言 id 时 (系统消息) 取语言表, 以 content 按 '|' 分出的各段为参数; 否则按 content 处理</summary>
	public static string getServerToClientStr(ServerWordData word)
	{
		if (word == null)
		{
			return string.Empty;
		}
		int languageId;
		if (int.TryParse(word.name, out languageId) && languageId > 0)
		{
			// Name "1001" with content "a|b" is rebuilt as "1001|a|b", so the content segments
			// become the format parameters.
			return getServerToClientStr(string.IsNullOrEmpty(word.content) ? word.name : word.name + "|" + word.content);
		}
		return string.IsNullOrEmpty(word.content) ? string.Empty : word.content.Replace("\\n", "\n");
	}

	/// <summary>毫秒时间戳 → 当天 "HH:mm", 否则 "yyyy-MM-dd HH:mm"</summary>
	public static string getTimeStr(long milliseconds)
	{
		DateTime time = DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).LocalDateTime;
		DateTime now = DateTimeOffset.FromUnixTimeMilliseconds(TimeUtils.currentMilliseconds()).LocalDateTime;
		// Both times are converted to device-local time before comparing dates, so "today" follows
		// the device's time zone.
		return time.Date == now.Date ? time.ToString("HH:mm") : time.ToString("yyyy-MM-dd HH:mm");
	}

	/// <summary>把文字做成链接: 下划线文字铺满与之等长的 '_', 颜色相同; 点击文字调用 onClick</summary>
	public static void CreateTxtLink(Text txt, Text underline, UnityAction onClick)
	{
		if (txt == null)
		{
			return;
		}
		if (underline != null)
		{
			// Colour tags are stripped first so markup does not lengthen the underline.
			string plain = removeColorStr(txt.text) ?? string.Empty;
			int width = 0;
			foreach (char c in plain)
			{
				// Chars above 0xFF count as two underscores, so mixed text like "ab" plus one wide
				// char yields 4.
				width += c > 0xFF ? 2 : 1;
			}
			underline.text = new string('_', width);
			underline.color = txt.color;
		}
		Button btn = txt.gameObject.getOrAddComponent<Button>();
		// Old listeners are cleared first, so calling this again on the same Text replaces the
		// handler instead of stacking another one.
		btn.onClick.RemoveAllListeners();
		if (onClick != null)
		{
			btn.onClick.AddListener(onClick);
		}
	}

	/// <summary>
	/// Matches ASCII or full-width brackets and commas around two unsigned digit runs, with
	/// optional spaces.
	/// </summary>
	private static readonly Regex pointRegex = new Regex("[(（]\\s*(\\d+)\\s*[,，]\\s*(\\d+)\\s*[)）]");

	/// <summary>文字中第一个 "(x,y)" 坐标, 没有时为 null; asLink 时把这段坐标染成链接色</summary>
	public static Point getPointInText(Text txt, bool asLink = false)
	{
		if (txt == null || string.IsNullOrEmpty(txt.text))
		{
			return null;
		}
		Match m = pointRegex.Match(txt.text);
		if (!m.Success)
		{
			return null;
		}
		Point point = new Point();
		int x, y;
		// Digit runs too large for int make TryParse fail, and the method then returns null.
		if (!int.TryParse(m.Groups[1].Value, out x) || !int.TryParse(m.Groups[2].Value, out y))
		{
			return null;
		}
		point.x = x;
		point.y = y;
		if (asLink)
		{
			// Only the first match is wrapped; the rest of the text is kept as is.
			txt.text = txt.text.Substring(0, m.Index) + "<color=#32FFFE>" + m.Value + "</color>" + txt.text.Substring(m.Index + m.Length);
		}
		return point;
	}

	/// <summary>敏感词 (t_sensitive_word) 换成等长的 '*'</summary>
	public static string strFilte(string str)
	{
		if (string.IsNullOrEmpty(str))
		{
			return str;
		}
		foreach (t_sensitive_wordBean bean in Data.Containers.GameDataManager.Instance.t_sensitive_wordContainer.getList())
		{
			if (!string.IsNullOrEmpty(bean.t_name) && str.Contains(bean.t_name))
			{
				// Every occurrence is replaced by as many '*' as the word has chars, so "bad"
				// becomes "***".
				str = str.Replace(bean.t_name, new string('*', bean.t_name.Length));
			}
		}
		return str;
	}

	public static void textFlashMake(Text text)
	{
		UIExtension.textFlashMake(text);
	}
}

/// <summary>
/// 服务器时间戳(毫秒)的扩展写法 endTime.getRemainTime(), 与 ToolsEx.getRemainTime(endTime) 相同
/// (ToolsEx.cs 里的同名方法不是扩展方法, 同签名不能在 ToolsEx 里再写一个)
/// </summary>
public static class ToolsExTimeExtension
{
	public static long getRemainTime(this long endTime)
	{
		return ToolsEx.getRemainTime(endTime);
	}
}
