/*
 * Loads an effect prefab from its bundle the first time a lowercased name is asked for, caches it
 * under the bundle name, and returns the cached prefab on later calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>资源生命等级: 特效/模型资源的 lifeValue</summary>
public static class AssetsLevel
{
	public const int Scene = 2;	// 场景内一直使用
}

/// <summary>
/// 特效资源: 资源包 "<特效名>.aba" 的主资源 (预制体), 按名字缓存; 调用方自己实例化
/// </summary>
public class EffectAssetManager : SingletonBehaviour<EffectAssetManager>
{
	private class EffectUsage
	{
		public GameObject effect;
		public int lifeValue;
	}

	private readonly Dictionary<string, EffectUsage> effectAssets = new Dictionary<string, EffectUsage>();

	public GameObject GetEffectAsset(string name, int lifeValue)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		string abName = StrFixed.Add_After_assetbundle(name.ToLower());
		EffectUsage usage;
		// An entry whose prefab has been destroyed compares equal to null in Unity, so the lookup
		// falls through and the bundle is loaded again.
		if (effectAssets.TryGetValue(abName, out usage) && usage.effect != null)
		{
			// Repeated requests keep the larger lifeValue: an entry cached with 1 and asked for
			// with 2 becomes 2.
			usage.lifeValue = Mathf.Max(usage.lifeValue, lifeValue);
			return usage.effect;
		}
		AssetBundle ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
		if (ab == null)
		{
			return null;
		}
		GameObject effect = ab.mainAsset as GameObject;
		// Unload(false) frees the bundle but keeps the loaded prefab alive, so the cache stays
		// valid without the bundle staying open.
		ab.Unload(false);
		if (effect != null)
		{
			ResourceHelper.FindEffectTexture(effect);
			// A bundle without a GameObject main asset is not cached, so each request opens it
			// again.
			effectAssets[abName] = new EffectUsage { effect = effect, lifeValue = lifeValue };
		}
		return effect;
	}
}
