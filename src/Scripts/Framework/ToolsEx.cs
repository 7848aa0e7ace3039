/*
 * General helpers for component lookup under a GameObject, countdown and large-number formatting,
 * and elapsed or remaining seconds measured against TimeUtils milliseconds. Also covers Point and
 * Vector2 conversion that truncates to int, rich-text colour tags and small geometry. Most lookups
 * accept a null GameObject and return default or an empty list. Several overloads, such as
 * FindScriptInChilds by name and FindScriptsInChild, only forward to another helper.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Message;
using UnityEngine;

/// <summary>
/// 通用工具 (查找子物体的组件, 时间/数字/坐标的显示与换算, 富文本颜色, 几何);
/// partial: 与具体玩法相关的工具在别的文件里
/// </summary>
public static partial class ToolsEx
{
	#region 查找
	/// <summary>自身及子孙(含隐藏)中的第一个 T</summary>
	public static T FindScriptInChild<T>(this GameObject go)
	{
		// Passing true includes inactive descendants.
		return go == null ? default(T) : go.GetComponentInChildren<T>(true);
	}

	/// <summary>自身及子孙(含隐藏)中名为 name 的物体上的 T</summary>
	public static T FindScriptInChild<T>(this GameObject go, string name)
	{
		Transform t = go == null ? null : GameObjectExtension.FindChildDeep(go.transform, name);
		return t == null ? default(T) : t.GetComponent<T>();
	}

	/// <summary>自身及子孙中名为 name 的物体上的 type 组件</summary>
	public static Component FindScriptInChild(this GameObject go, Type type, string name)
	{
		Transform t = go == null ? null : GameObjectExtension.FindChildDeep(go.transform, name);
		return t == null ? null : t.GetComponent(type);
	}

	/// <summary>自身及子孙(含隐藏)中所有的 T</summary>
	public static List<T> FindScriptInChilds<T>(this GameObject go)
	{
		return go == null ? new List<T>() : new List<T>(go.GetComponentsInChildren<T>(true));
	}

	/// <summary>自身及子孙中名为 name 的物体上的 T</summary>
	public static T FindScriptInChilds<T>(this GameObject go, string name)
	{
		return FindScriptInChild<T>(go, name);
	}

	public static List<T> FindScriptsInChild<T>(this GameObject go)
	{
		return FindScriptInChilds<T>(go);
	}

	/// <summary>先找自身, 再找子孙</summary>
	public static T FindScriptSelf_Children<T>(this GameObject go)
	{
		if (go == null)
		{
			return default(T);
		}
		T self = go.GetComponent<T>();
		// The object's own component is tried first, then descendants including inactive ones.
		return self != null ? self : go.GetComponentInChildren<T>(true);
	}

	public static GameObject FindGameObject(this GameObject go, string name)
	{
		Transform t = go == null ? null : GameObjectExtension.FindChildDeep(go.transform, name);
		return t == null ? null : t.gameObject;
	}

	public static bool HasActiveChild(this Transform parent)
	{
		if (parent == null)
		{
			return false;
		}
		for (int i = 0; i < parent.childCount; i++)
		{
			// activeSelf reads each child's own flag, so a child switched on under an inactive
			// parent still counts.
			if (parent.GetChild(i).gameObject.activeSelf)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>按名字绑定 ui_ 字段 (同 UIBinder)</summary>
	public static void AutoSetUIProperty(object target, GameObject go)
	{
		UIBinder.Bind(target, go);
	}
	#endregion

	#region 时间与数字
	/// <summary>秒 → "时:分:秒"</summary>
	public static string CoverttoCountdown(this int seconds)
	{
		if (seconds < 0)
		{
			seconds = 0;
		}
		// Hours are not wrapped at 24: 3725 gives "01:02:05" and 90000 gives "25:00:00". Negative
		// input shows "00:00:00".
		return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
	}

	/// <summary>秒 → 满一天时 "N天 时:分:秒", 否则 "时:分:秒"</summary>
	public static string CoverttoCountdownWithDay(this int seconds)
	{
		if (seconds < 86400)
		{
			return CoverttoCountdown(seconds);
		}
		// 90061 gives "1d " plus CoverttoCountdown(3661), that is "1d 01:01:01".
		return (seconds / 86400) + "d " + CoverttoCountdown(seconds % 86400);
	}

	/// <summary>秒 → "时:分:秒"</summary>
	public static string ConverttoData(this int seconds)
	{
		return CoverttoCountdown(seconds);
	}

	/// <summary>大数缩写: 1200 → 1.2K, 3400000 → 3.4M, 5600000000 → 5.6T</summary>
	public static string intTransformStringKTM(this long value)
	{
		double v = Math.Abs((double)value);
		string sign = value < 0 ? "-" : string.Empty;
		// Values are truncated to one decimal, not rounded. 12345 gives Floor(123.45)/10 = 12.3,
		// shown as "12.3K". Anything under 10000 prints as a plain number, and the sign is added
		// back for negatives.
		if (v >= 1e9) return sign + (Math.Floor(v / 1e8) / 10).ToString("0.#") + "T";
		if (v >= 1e6) return sign + (Math.Floor(v / 1e5) / 10).ToString("0.#") + "M";
		if (v >= 1e4) return sign + (Math.Floor(v / 1e2) / 10).ToString("0.#") + "K";
		return value.ToString();
	}

	public static string intTransformStringKTM(this int value)
	{
		return intTransformStringKTM((long)value);
	}

	/// <summary>到服务器时间 endTime(毫秒) 还剩的秒数 (不小于 0)</summary>
	public static long getRemainTime(long endTime)
	{
		// Clamping before dividing means a past end time gives 0. Integer division drops partial
		// seconds, so 1999 ms left shows 1.
		return Math.Max(0, endTime - TimeUtils.currentMilliseconds()) / 1000;
	}

	/// <summary>从服务器时间 startTime(毫秒) 到现在经过的秒数</summary>
	public static long getUsedTime(long startTime)
	{
		return Math.Max(0, TimeUtils.currentMilliseconds() - startTime) / 1000;
	}

	/// <summary>毫秒时间戳(字符串) → 本地时间</summary>
	public static DateTime coverttoDatetime(string milliseconds)
	{
		long ms;
		// A string that fails to parse leaves ms at 0, giving the Unix epoch in local time.
		long.TryParse(milliseconds, out ms);
		return DateTimeOffset.FromUnixTimeMilliseconds(ms).LocalDateTime;
	}

	public static string coverttoDatetimeStr(string milliseconds)
	{
		return coverttoDatetime(milliseconds).ToString("yyyy-MM-dd HH:mm:ss");
	}
	#endregion

	#region 坐标
	public static Vector2 pointToVec2(this Point p)
	{
		return p == null ? Vector2.zero : new Vector2(p.x, p.y);
	}

	public static Point vec2ToPoint(Vector2 v)
	{
		Point p = new Point();
		// The casts truncate toward zero, so (-1.7, 2.9) becomes (-1, 2).
		p.x = (int)v.x;
		p.y = (int)v.y;
		return p;
	}

	public static bool isEqualCoord(this Vector2 a, Vector2 b)
	{
		// Coordinates are compared after truncation, so x values of 3.2 and 3.9 count as equal.
		return (int)a.x == (int)b.x && (int)a.y == (int)b.y;
	}

	public static bool isEqualCoord(this Vector2 a, Point b)
	{
		return b != null && (int)a.x == b.x && (int)a.y == b.y;
	}

	public static bool isEqualCoord(this Point a, Vector2 b)
	{
		return isEqualCoord(b, a);
	}

	public static bool isEqualCoord(this Point a, Point b)
	{
		return a != null && b != null && a.x == b.x && a.y == b.y;
	}

	/// <summary>"x,y"</summary>
	public static string coordToString(Vector2 v)
	{
		return (int)v.x + "," + (int)v.y;
	}

	public static string coordToString(Point p)
	{
		return p == null ? string.Empty : p.x + "," + p.y;
	}

	/// <summary>从 "x,y" / "(x,y)" 一类文字中取出坐标</summary>
	public static Vector2 stringToCoord(string s)
	{
		// The first two integer runs, minus sign included, are used: "(12,-5)" gives (12, -5).
		// Fewer than two runs give Vector2.zero.
		MatchCollection m = Regex.Matches(s ?? string.Empty, "-?\\d+");
		return m.Count < 2 ? Vector2.zero : new Vector2(int.Parse(m[0].Value), int.Parse(m[1].Value));
	}
	#endregion

	#region 颜色与文字
	public static string getColorTextWithColor(string text, Color color)
	{
		// ToHtmlStringRGBA writes eight hex digits, alpha included.
		return "<color=#" + ColorUtility.ToHtmlStringRGBA(color) + ">" + text + "</color>";
	}

	/// <summary>去掉富文本颜色标记</summary>
	public static string removeColorStr(string s)
	{
		// Only opening and closing color tags are removed; other rich-text tags stay.
		return string.IsNullOrEmpty(s) ? s : Regex.Replace(s, "</?color[^>]*>", string.Empty);
	}
	#endregion

	#region 数学
	public static int GetRandom(int min, int max)
	{
		// The int overload of Random.Range excludes max, so GetRandom(0, 3) returns 0, 1 or 2.
		return UnityEngine.Random.Range(min, max);
	}

	public static Vector2 screenSize()
	{
		return new Vector2(Screen.width, Screen.height);
	}

	/// <summary>from 逆时针转到 to 的角度, 0~360</summary>
	public static float angle_360(Vector2 from, Vector2 to)
	{
		float angle = Vector2.Angle(from, to);
		// The sign of the 2D cross product decides the turn. From (1,0) to (0,-1) the cross is -1,
		// so Angle's 90 becomes 270.
		return from.x * to.y - from.y * to.x < 0 ? 360f - angle : angle;
	}

	public static float TanByDegree(float degree)
	{
		return Mathf.Tan(degree * Mathf.Deg2Rad);
	}

	/// <summary>让物体朝向目标点 (水平面内)</summary>
	public static Quaternion SetForwardtoTarget(Transform t, Vector3 target)
	{
		Vector3 dir = target - t.position;
		// The height difference is dropped so only yaw changes; a target straight above or at the
		// same point leaves the rotation as it was.
		dir.y = 0;
		if (dir != Vector3.zero)
		{
			t.forward = dir;
		}
		return t.rotation;
	}
	#endregion
}
