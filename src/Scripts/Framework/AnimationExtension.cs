/*
 * Wraps Animation lookups so that a missing or empty clip name yields null or false instead of
 * failing. PlayExt, HasClip and CrossFadeExt all go through GetClipExt.
 */
using UnityEngine;

/// <summary>
/// Animation 的扩展: 按名字 (或 AnimStateEnum 对应的动作名) 取片段/播放/淡入, 片段不存在时不报错
/// </summary>
public static class AnimationExtension
{
	/// <summary>动作状态对应的片段名 (idle, run, attack1 ...)</summary>
	public static string getClipName(AnimStateEnum state)
	{
		return state.ToString();
	}

	public static AnimationClip GetClipExt(this Animation ani, string name)
	{
		if (ani == null || string.IsNullOrEmpty(name))
		{
			return null;
		}
		// Indexing with an unknown name gives a null state, which becomes a null clip.
		AnimationState state = ani[name];
		return state != null ? state.clip : null;
	}

	public static bool HasClip(this Animation ani, string name)
	{
		return GetClipExt(ani, name) != null;
	}

	public static bool PlayExt(this Animation ani, string name)
	{
		return HasClip(ani, name) && ani.Play(name);
	}

	public static bool PlayExt(this Animation ani, AnimStateEnum state)
	{
		return PlayExt(ani, getClipName(state));
	}

	/// <summary>淡入到片段 (替身引擎不做混合, 直接切换)</summary>
	public static void CrossFadeExt(this Animation ani, string name, float fadeLength = 0.3f)
	{
		PlayExt(ani, name);
	}
}
