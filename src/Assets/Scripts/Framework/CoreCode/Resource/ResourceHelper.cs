/*
 * Patches freshly loaded objects. It replaces the font on every Text, including inactive ones, and
 * applies shared textures to particle texture holders. Editor shader lookups are handed to
 * ResourcePool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>资源加载后的修补: 统一字体, 特效贴图 (ParticleTextureHolder), 编辑器里重新查找 shader</summary>
public static class ResourceHelper
{
	private static Font mFont;

	/// <summary>窗口里所有 Text 使用公共字体 ARIALN</summary>
	public static GameObject FindFont(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		// Loaded on first use and cached for later calls.
		if (mFont == null)
		{
			mFont = Resources.Load(StrFixed.Res_Font_ARIALN, typeof(Font)) as Font;
		}
		foreach (Text text in go.GetComponentsInChildren<Text>(true))
		{
			text.font = mFont;
		}
		return go;
	}

	/// <summary>为物体里的 ParticleTextureHolder 设置共享贴图; checkEmpty 时报告没有贴图信息的 holder</summary>
	public static void FindEffectTexture(GameObject go, bool checkEmpty = true)
	{
		if (go == null)
		{
			return;
		}
		foreach (ParticleTextureHolder holder in go.GetComponentsInChildren<ParticleTextureHolder>(true))
		{
			// Holders with no material info are skipped, with a warning unless checkEmpty is
			// false.
			if (holder.matInfos == null || holder.matInfos.Count == 0)
			{
				if (checkEmpty)
				{
					Debug.LogWarning("ParticleTextureHolder without textures: " + holder.name);
				}
				continue;
			}
			holder.SetMaterilAttribute(true);
		}
	}

	public static void FindInEditor(GameObject go)
	{
		ResourcePool.FindInEditor(go);
	}
}
