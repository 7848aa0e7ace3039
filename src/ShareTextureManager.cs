/*
 * Caches shared textures by bundle name, each with a small life counter. GetTexture returns a
 * cached texture or loads its bundle, and either way refreshes the counter. ClearAllFlag destroys
 * textures beyond a device-based limit and lowers every counter; TryClearAsset then drops entries
 * that reach zero or whose texture is gone. Initialize must run first, because error_texture is
 * what empty names and failures return.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ShareTextureManager :SingletonBehaviour<ShareTextureManager>
{
    private Texture2D error_texture = null;
    /// <summary>
    /// Life counter for ordinary textures on load or hit. Effect textures get 2, so they survive
    /// one more clear round. The 3 in TextureUsage is overwritten on every Add.
    /// </summary>
    private const int defaultLiftValue = 1;

    private class TextureUsage
    {
        public Texture2D tex2d;
        public int lifeValue = 3;
    }

    Dictionary<string, TextureUsage> loadedTexs = new Dictionary<string, TextureUsage>();

    public void Initialize()
    {
        error_texture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
        Color32 c = new Color32(1, 1, 1, 0);
        error_texture.SetPixels32(new Color32[] { c, c, c, c });
        error_texture.name = "__error_texture__";
        error_texture.Apply();
    }


    /// <summary>
    /// 获取纹理
    /// </summary>
    /// <param name="name">纹理名字</param>
    /// <param name="isEffectTex">该贴图是否为特效贴图</param>
    /// <returns></returns>
    public Texture2D GetTexture(string name/*不带后缀名 .ab */, bool isEffectTex = false)
    {
        if (string.IsNullOrEmpty(name) || name == "__error_texture__")
            return error_texture;

        name = name.ToLower();
        // Unlike Add_After_assetbundle, the suffix is always appended here: "Rock" becomes the key
        // "rock.aba".
        name += StrFixed.GetAfterAB;
        TextureUsage texUsage = null;
        loadedTexs.TryGetValue(name, out texUsage);
        if (texUsage != null)
        {
            if (texUsage.tex2d != null)
            {
                texUsage.lifeValue = (!isEffectTex) ? defaultLiftValue : 2;
                return texUsage.tex2d;
            }
            else
            {
                // The entry's texture was destroyed, so the stale entry is dropped and the bundle
                // is loaded again below.
                loadedTexs.Remove(name);
            }
        }

        var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(name);
        if (ab == null)
        {
            Debug.LogError("加载公共图片失败:" + name);
            return error_texture;
        }

        Texture2D tex = ab.mainAsset as Texture2D;
        if (tex == null)
        {
            Debug.LogError("share texture ab mainAsset is not a texture!! " + name);
            // error_texture is returned but not cached, so the next call tries the bundle again.
            tex = error_texture;
        }
        else
        {
            loadedTexs.Add(name, new TextureUsage() { tex2d = tex, lifeValue = (!isEffectTex) ? defaultLiftValue : 2 });
        }
        ab.Unload(false);
        return tex;
    }

    public void ClearAllFlag()
    {
        int AllowKeepCount = 100;
        if (DeviceProfiler.CurrDeviceLevel == DeviceProfiler.DeviceLevel.LOW)
        {
            AllowKeepCount = 20;
        }
        // Example: 130 entries on a non-low device give destroyCount 30. The counter drops before
        // the tex2d check, so entries whose texture is already gone also use a slot. Which
        // textures go depends on dictionary enumeration order.
        int destroyCount = Mathf.Max(0, loadedTexs.Count - AllowKeepCount);
        foreach (var kp in loadedTexs)
        {
            if (kp.Value != null)
            {
                if (destroyCount-- > 0 && kp.Value.tex2d != null)
                {
                    GameObject.DestroyImmediate(kp.Value.tex2d, true);
                }
                kp.Value.lifeValue--;
            }
        }
    }

    /// <summary>
    /// 由GameModel统一调用
    /// </summary>
    public void TryClearAsset()
    {
        List<string> list = new List<string>();
        foreach (var kp in loadedTexs)
        {
            if (kp.Value == null || kp.Value.lifeValue <= 0 || kp.Value.tex2d == null)
            {
                list.Add(kp.Key);
            }
        }
        for (int i = 0; i < list.Count; i++)
            loadedTexs.Remove(list[i]);
    }
}
