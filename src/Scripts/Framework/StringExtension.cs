/*
 * String and collection helpers for config text such as "1+2+3": splitting with or without empty
 * entries, integer parsing, emptiness checks and rich-text color tags.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 字符串/集合的扩展: 配置里 "a+b+c" 一类字符串的拆分, 判空, 富文本颜色
/// </summary>
public static class StringExtension
{
	public static bool isNullOrEmpty(this string s)
	{
		return string.IsNullOrEmpty(s);
	}

	/// <summary>
	/// 按分隔符拆分 (保留空项); 空串返回空数组
	/// </summary>
	public static string[] split(this string s, char separator)
	{
		// A null string also gives an empty array.
		return string.IsNullOrEmpty(s) ? new string[0] : s.Split(separator);
	}

	/// <summary>
	/// 按分隔符拆分并去掉空项
	/// </summary>
	public static string[] splitString(this string s, char separator)
	{
		return string.IsNullOrEmpty(s) ? new string[0] : s.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
	}

	public static int[] splitToIntArray(this string s, char separator = '+')
	{
		string[] parts = splitString(s, separator);
		int[] result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			// A part that fails to parse stays 0, so "1+x+3" gives [1, 0, 3] and the number of
			// parts is kept.
			int.TryParse(parts[i].Trim(), out result[i]);
		}
		return result;
	}

	public static List<int> splitStringToIntList(this string s, char separator)
	{
		return new List<int>(splitToIntArray(s, separator));
	}

	/// <summary>
	/// 包上富文本颜色; color 可带或不带 '#'
	/// </summary>
	public static string withColor(this string s, string color, bool enable)
	{
		if (!enable || string.IsNullOrEmpty(color))
		{
			return s;
		}
		// For "ff0000" the result is <color=#ff0000>text</color>. With enable false or no color,
		// the text comes back unchanged.
		return "<color=" + (color.StartsWith("#") ? color : "#" + color) + ">" + s + "</color>";
	}

	/// <summary>
	/// 集合为空或没有元素
	/// </summary>
	public static bool isNone(this ICollection c)
	{
		return c == null || c.Count == 0;
	}
}
