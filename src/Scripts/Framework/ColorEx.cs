/*
 * Holds shared UI colors in static fields that stay at their default until init runs. rgb splits a
 * 0xRRGGBB integer into bytes scaled to 0..1, with full alpha.
 */
using UnityEngine;

/// <summary>
/// 界面常用颜色, 启动时由 Main 调用 init() 设置 (与界面文字里的 &lt;color=#..&gt; 色值一致)
/// </summary>
public class ColorEx
{
	public static Color yellowNormal;
	public static Color blueNormal;
	public static Color blueDeep;
	public static Color redNormal;
	public static Color greenNormal;
	public static Color grayNormal;
	public static Color orangeNormal;

	public void init()
	{
		yellowNormal = rgb(0xFFD964);
		blueNormal = rgb(0x32FFFE);
		blueDeep = rgb(0x96EBF8);
		redNormal = rgb(0xFF0707);
		greenNormal = rgb(0x00FF60);
		grayNormal = rgb(0x9A9A9A);
		orangeNormal = rgb(0xFFA033);
	}

	private static Color rgb(int hex)
	{
		// For 0xFF0707: red is 255/255 = 1, and green and blue are each 7/255 ≈ 0.027.
		return new Color(((hex >> 16) & 0xFF) / 255f, ((hex >> 8) & 0xFF) / 255f, (hex & 0xFF) / 255f, 1f);
	}
}
