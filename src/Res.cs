/*
 * Single entry point for loading sprites, models, effects and shared textures through their
 * managers. For sprites, it checks once per atlas name whether the bundle file exists and caches
 * the answer. When the sprite cannot be set, it falls back to a 1x1 blank sprite named after the
 * requested sprite, also cached by name. Model and effect loads have no fallback and return null
 * when the manager gives nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 常用资源入口: 图片 (图集 wnd_<图集>_ugui.aba, 经 UIAtlasManager), 模型 (ModelAssetManager), 特效 (EffectAssetManager), 共享贴图 (ShareTextureManager).
/// 只给小图名时, 图集取小图名第一个 "_" 前的部分 (如 ditu_zhankaianniu -> 图集 ditu);
/// 图集包不存在或里面没有这张图时, 用一张以小图名命名的空白图代替 (美术资源不随本构建发布).
/// </summary>
public class Res : SingletonTemplate<Res>
{
	private readonly Dictionary<string, Sprite> mBlankSprites = new Dictionary<string, Sprite>();
	private readonly Dictionary<string, bool> mAtlasExists = new Dictionary<string, bool>();
	private Texture2D mBlankTexture;

	public static Res instance
	{
		get
		{
			return Singleton;
		}
	}

	public void SetImageSprite(Image image, string spriteName)
	{
		if (string.IsNullOrEmpty(spriteName))
		{
			return;
		}
		// split > 0 rules out a leading underscore, so "_abc" uses the whole name as the atlas
		// name.
		int split = spriteName.IndexOf('_');
		SetImageSprite(image, split > 0 ? spriteName.Substring(0, split) : spriteName, spriteName, true);
	}

	/// <summary>从图集取精灵设给 image; 图集里没有时设空白精灵并返回 false (调用方可再试别的图集)</summary>
	public bool SetImageSprite(Image image, string atlasName, string spriteName, bool addRef = true)
	{
		if (image == null || string.IsNullOrEmpty(spriteName))
		{
			return false;
		}
		// A missing bundle skips the manager call entirely, and a false from SetSprite also falls
		// through to the blank sprite.
		if (hasAtlas(atlasName) && SingletonBehaviour<UIAtlasManager>.Singleton.SetSprite(image, atlasName, spriteName, addRef))
		{
			return true;
		}
		image.sprite = getBlankSprite(spriteName);
		return false;
	}

	/// <summary>实例化模型 (资源包 c_<名字>.aba)</summary>
	public GameObject InstantiateModel(string name)
	{
		GameObject model = SingletonBehaviour<ModelAssetManager>.Singleton.GetModel(name);
		return model != null ? UnityEngine.Object.Instantiate(model) : null;
	}

	/// <summary>异步取模型预制体 (调用方自己实例化)</summary>
	public void InstantiateModelAsync(string name, Action<GameObject> onLoaded)
	{
		SingletonBehaviour<ModelAssetManager>.Singleton.GetModelAsync(name, delegate(GameObject model)
		{
			if (onLoaded != null)
			{
				onLoaded(model);
			}
		});
	}

	/// <summary>实例化特效 (资源包 <特效名>.aba)</summary>
	public GameObject InstantiateCEffect(string name)
	{
		GameObject effect = SingletonBehaviour<EffectAssetManager>.Singleton.GetEffectAsset(name, AssetsLevel.Scene);
		return effect != null ? UnityEngine.Object.Instantiate(effect) : null;
	}

	public Texture2D GetShareTexture(string name, bool isEffectTex = false)
	{
		return SingletonBehaviour<ShareTextureManager>.Singleton.GetTexture(name, isEffectTex);
	}

	private bool hasAtlas(string atlasName)
	{
		if (string.IsNullOrEmpty(atlasName))
		{
			return false;
		}
		// Lowercased so the cache and the bundle file name ignore case: "Ditu" and "ditu" share
		// one entry.
		atlasName = atlasName.ToLower();
		bool exists;
		if (!mAtlasExists.TryGetValue(atlasName, out exists))
		{
			exists = File.Exists(IOLoader.GetPath("wnd_" + atlasName + "_ugui" + StrFixed.GetAfterAB));
			// The file check runs once per atlas name. A bundle that appears on disk later is not
			// noticed by this instance.
			mAtlasExists.Add(atlasName, exists);
		}
		return exists;
	}

	private Sprite getBlankSprite(string spriteName)
	{
		Sprite sprite;
		// The null check also catches a sprite Unity has destroyed, which compares equal to null,
		// and builds a new one.
		if (!mBlankSprites.TryGetValue(spriteName, out sprite) || sprite == null)
		{
			if (mBlankTexture == null)
			{
				mBlankTexture = new Texture2D(1, 1);
				mBlankTexture.name = "blank";
			}
			sprite = Sprite.Create(mBlankTexture, new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
			sprite.name = spriteName;
			mBlankSprites[spriteName] = sprite;
		}
		return sprite;
	}
}
