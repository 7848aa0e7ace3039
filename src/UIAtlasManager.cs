/*
 * Caches UGUI sprites per atlas, loaded from "wnd_<atlas>_ugui.aba" bundles and keyed by
 * lowercased atlas and sprite names, and releases atlases no Image uses any more. SetSprite,
 * GetSprite and GetSpriteRect call LoadAtlasRes on a cache miss, and SetSprite records the Image
 * in atlasRefInfos through AddAtlasRef. ReleaseAtals runs repeatedly from OnEnable and, once many
 * atlases are tracked, calls CheckUnusedAtlas. That moves atlases without live Images into
 * unusedAtlasInfos with a countdown. ReleaseUnusedAtlas then ages those countdowns and destroys
 * expired atlases' sprites and texture. Creating a new ref record for an atlas takes it off the
 * countdown list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;


public class UIAtlasManager :SingletonBehaviour<UIAtlasManager> 
{
    [Serializable]
    public class RefAtlasInfo
    {
        public Texture2D atlasTex2D = null;
        public List<Image> refImageList = new List<Image>();
    }

    [Serializable]
    public class UnusedAtlasInfo
    {
        public float lifeTime = 0;
        public string atlasName = string.Empty;
    }

    //加载的图集字典<图集名字，<小图名字，纹理>>
    private Dictionary<string, Dictionary<string, Sprite>> atlasInfos = new Dictionary<string, Dictionary<string, Sprite>>();
    
    //图集
    private Hashtable atlasRefInfos = new Hashtable();

    /// <summary>
    /// [SerializeField] makes Unity serialize this private list and show it in the Inspector.
    /// </summary>
    [SerializeField]
    private List<UnusedAtlasInfo> unusedAtlasInfos = new List<UnusedAtlasInfo>();

    /// <summary>
    /// Seconds an unreferenced atlas waits before ReleaseUnusedAtlas may destroy it.
    /// </summary>
    public float DefaultLastLifeTime = 4;
    /// <summary>
    /// Time.time of the last release pass; the gap to the current time is the amount subtracted
    /// from each countdown.
    /// </summary>
    private float lastCheckTime = 0F;
    #region 私有function

    /// <summary>
    /// 添加全局图片引用
    /// </summary>
    /// <param name="atlas"></param>
    /// <param name="image"></param>
    private void AddAtlasRef(string atlas, Texture2D altasTex, Image image, bool addRef = true)
    {
        // Creating a new ref record also removes the atlas's pending countdown, so an atlas used
        // again before expiry is not released. The texture is reassigned on every call.
        int count = 0;
        int i = 0;
        RefAtlasInfo atlasInfo = null;
        if (atlasRefInfos.ContainsKey(atlas))
        {
            atlasInfo = atlasRefInfos[atlas] as RefAtlasInfo;
        }
        if (atlasInfo == null)
        {
            atlasInfo = new RefAtlasInfo();
            atlasRefInfos.Add(atlas, atlasInfo);
            count = unusedAtlasInfos.Count;
            for (i = 0; i < count; i++)
            {
                if (unusedAtlasInfos[i].atlasName == atlas)
                {
                    unusedAtlasInfos.RemoveAt(i);
                    break;
                }
            }
        }
        atlasInfo.atlasTex2D = altasTex;
        // The loop stops at the Image if it is already listed, or at the first null slot, which it
        // reuses. Only when it runs through without a break (i == count) is the Image appended. An
        // Image listed before any null slot is therefore not added again.
        if (addRef)
        {
            List<Image> refList = atlasInfo.refImageList;
            count = refList.Count;
            for (i = 0; i < count; i++)
            {
                if (refList[i] == image)
                {
                    break;
                }
                else if (refList[i] == null)
                {
                    refList[i] = image;
                    break;
                }
            }
            if (i == count)
            {
                refList.Add(image);
            }
        }
    }

    #endregion 私有function

    #region 外部接口

    /// <summary>
    /// 设置引用的图片纹理
    /// </summary>
    /// <param name="image"></param>
    /// <param name="atlasName"></param>
    /// <param name="spriteName"></param>
    public bool SetSprite(Image image, string atlasName, string spriteName, bool addRef = true)
    {
        // Atlas and sprite names are matched lowercased. The atlas named "background" is refused
        // without loading, and on a cache miss the atlas is loaded through LoadAtlasRes.
        if (string.IsNullOrEmpty(atlasName))
        {
            Debug.LogError("ui texture name is null....");
            return false;
        }
        atlasName = atlasName.ToLower();
        if (atlasName == "background")
            return false;
        spriteName = spriteName.ToLower();
        Dictionary<string, Sprite> atlasInfo = null;
        atlasInfos.TryGetValue(atlasName, out atlasInfo);
        if (atlasInfo == null)
        {
            if (LoadAtlasRes(atlasName))
            {
                atlasInfos.TryGetValue(atlasName, out atlasInfo);
            }
        }

        if (atlasInfo != null)
        {
            Sprite spriteInfo = null;
            atlasInfo.TryGetValue(spriteName, out spriteInfo);
            // A missing sprite clears the Image's sprite and returns false without recording a
            // reference.
            if (spriteInfo == null)
            {
                image.sprite = null;
                return false;
            }
            // With addRef false, the atlas's ref record is still created or updated, but the Image
            // is not listed, so it does not keep the atlas from being counted as unused.
            AddAtlasRef(atlasName, spriteInfo.texture, image, addRef);
            image.sprite = spriteInfo;
        }
        else
        {
            Logger.err("get atlas error:" + atlasName);
            return false;
        }
        return true;
    }
    /// <summary>
    /// Uses the same lookup as SetSprite but only reports whether the sprite exists. It may load
    /// the atlas as a side effect and records no reference.
    /// </summary>
    public bool GetSprite(string atlasName, string spriteName)
    {
        if (string.IsNullOrEmpty(atlasName))
        {
            Debug.LogError("ui texture name is null....");
            return false;
        }
        atlasName = atlasName.ToLower();
        if (atlasName == "background")
            return false;
        spriteName = spriteName.ToLower();
        Dictionary<string, Sprite> atlasInfo = null;
        atlasInfos.TryGetValue(atlasName, out atlasInfo);
        if (atlasInfo == null)
        {
            if (LoadAtlasRes(atlasName))
            {
                atlasInfos.TryGetValue(atlasName, out atlasInfo);
            }
        }

        if (atlasInfo != null)
        {
            Sprite spriteInfo = null;
            atlasInfo.TryGetValue(spriteName, out spriteInfo);
            return spriteInfo != null;
        }
        Logger.err("get atlas error:" + atlasName);
        return false;
    }

    /// <summary>
    /// 得到图集中一个小图的Rect
    /// </summary>
    /// <param name="atlasName">@atlasName 是图集的名字</param>
    /// <param name="spriteName">@spriteName 是小图的名字</param>
    /// <returns></returns>
    public Rect GetSpriteRect(string atlasName, string spriteName)
    {
        // Every failure returns the same all-zero Rect: an empty name, "background", a missing
        // atlas or a missing sprite.
        if (string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(spriteName))
            return new Rect(0, 0, 0, 0);
        atlasName = atlasName.ToLower();
        if (atlasName == "background")
            return new Rect(0, 0, 0, 0);

        spriteName = spriteName.ToLower();
        Dictionary<string, Sprite> atlasInfo = null;
        atlasInfos.TryGetValue(atlasName, out atlasInfo);
        if (atlasInfo == null)
        {
            if (LoadAtlasRes(atlasName))
            {
                atlasInfos.TryGetValue(atlasName, out atlasInfo);
            }
        }

        if (atlasInfo != null)
        {
            Sprite spriteInfo = null;
            atlasInfo.TryGetValue(spriteName, out spriteInfo);
            if (spriteInfo == null)
            {
                return new Rect(0, 0, 0, 0);
            }
            // textureRect is measured in pixels of the atlas texture.
            return spriteInfo.textureRect;
        }
        return new Rect(0, 0, 0, 0);
    }

    public bool LoadAtlasRes(string atlasName)
    {
        StringBuilder tempStrBuilder = new StringBuilder();
        // Example: "main" gives "wnd_main_ugui.aba". The bundle name uses atlasName as passed,
        // while the cache key below is lowercased; the public callers here lowercase it first.
        string abName = tempStrBuilder.Append("wnd_").Append(atlasName).Append("_ugui" + StrFixed.GetAfterAB).ToString();

        AssetBundle ugui_ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
        if (ugui_ab == null)
        {
            return false;
        }

        try
        {
            Dictionary<string, Sprite> spriteInfos = new Dictionary<string, Sprite>();
            atlasInfos.Add(atlasName.ToLower(), spriteInfos);//存储小图名字

            UnityEngine.Object[] objs = ugui_ab.LoadAllAssets(typeof(Sprite));

            if (objs == null || objs.Length == 0)
            {
                Debug.LogError("UI图集Sprite数量为0:" + atlasName);
            }
            
            Sprite spr = null;
            for (int i = 0; i < objs.Length; i++)
            {
                spr = objs[i] as Sprite;
                // Sprite names are lowercased as keys. Two sprites that differ only in case make
                // Add throw, which ends in the catch, where the bundle is unloaded together with
                // its objects and false is returned.
                spriteInfos.Add(spr.name.ToLower(), spr);
            }
            // Unload(false) frees the bundle data but keeps the loaded sprites and their texture
            // alive in the cache.
            ugui_ab.Unload(false);
            // Only the texture of the last sprite in the loop is renamed to lowercase.
            if (spr != null)
                spr.texture.name = spr.texture.name.ToLower();
        }
        catch (Exception)
        {
            ugui_ab.Unload(true);
            return false;
        }
        
        return true;
    }
    #endregion 外部接口

    #region 释放资源相关
    /// <summary>
    /// 请求释放未被引用的Atlas资源
    /// </summary>
    void ReleaseUnusedAtlas(int releaseCount = -1, bool Immediate = false)
    {
        // A releaseCount of 0 does nothing, and -1 means no limit. The elapsed time since the last
        // pass is subtracted only from entries visited, so entries after a break are not aged this
        // pass.
        if (unusedAtlasInfos.Count == 0 || releaseCount == 0)
        {
            return;
        }
        if (releaseCount == -1)
            releaseCount = unusedAtlasInfos.Count;
        float lastSecond = Time.time - lastCheckTime;
        string usingName = string.Empty;
        int count = 0;
        for (int i = 0; i < unusedAtlasInfos.Count; i++)
        {
            unusedAtlasInfos[i].lifeTime -= lastSecond;
            // Immediate releases an entry regardless of its countdown; the epsilon treats a
            // lifeTime at about zero as expired.
            if (Immediate || unusedAtlasInfos[i].lifeTime <= 0.00001f)
            {
                count++;
                usingName = unusedAtlasInfos[i].atlasName;
                Dictionary<string, Sprite> spriteInfos = null;
                atlasInfos.TryGetValue(usingName, out spriteInfos);
                if (spriteInfos != null)
                {
                    Texture2D tex = null;
                    foreach (var item in spriteInfos.Values)
                    {
                        if (tex == null)
                            tex = item.texture;
                        // Passing true to DestroyImmediate allows destroying assets such as these
                        // sprites. Only the first sprite's texture is kept and destroyed after the
                        // loop.
                        DestroyImmediate(item, true);
                    }
                    spriteInfos.Clear();
                    DestroyImmediate(tex, true);
                    atlasInfos.Remove(usingName);
                }
                unusedAtlasInfos.RemoveAt(i);
                // Stepping back after RemoveAt keeps the entry that moved into slot i from being
                // skipped.
                i--;
                if (count >= releaseCount)
                    break;
            }
        }
    }


    private void CheckUnusedAtlas()
    {
        // Keys are collected and removed after the loop, because a Hashtable cannot be changed
        // while it is being enumerated.
        List<string> arrayTemp = new List<string>();
        List<Image> refList = null;
        string strTemp = string.Empty;
        int refCount = 0;
        IDictionaryEnumerator enumerator = atlasRefInfos.GetEnumerator();
        while (enumerator.MoveNext())
        {
            string key = enumerator.Value.ToString();
            RefAtlasInfo atlasInfo = enumerator.Value as RefAtlasInfo;
            refList = atlasInfo.refImageList;
            refCount = refList.Count;
            for (int i = 0; i < refList.Count; i++)
            {
                // An Image stops counting when it is destroyed, has no sprite, or shows a sprite
                // from another texture. Example: three listed Images, one destroyed and two now
                // showing another atlas, leave refCount at 0.
                if (refList[i] == null || refList[i].sprite == null || refList[i].sprite.texture != atlasInfo.atlasTex2D)
                {
                    --refCount;
                }
            }
            // An unreferenced atlas loses its ref record and gets a countdown of
            // DefaultLastLifeTime seconds.
            if (refCount <= 0)
            {
                arrayTemp.Add(enumerator.Key as string);
                UnusedAtlasInfo info = unusedAtlasInfos.Find(delegate (UnusedAtlasInfo tempInfo)
                {
                    return tempInfo.atlasName.CompareTo(strTemp) == 0;
                });
                if (info == null)
                {
                    info = new UnusedAtlasInfo();
                    unusedAtlasInfos.Add(info);
                }
                info.lifeTime = DefaultLastLifeTime;
                info.atlasName = enumerator.Key as string;
            }
        }
        for (int i = 0; i < arrayTemp.Count; i++)
        {
            atlasRefInfos.Remove(arrayTemp[i]);
        }
    }
    #endregion 释放资源相关

    public override void OnEnable()
    {
        lastCheckTime = Time.time;
        // ReleaseAtals is invoked by method name, so renaming it breaks this without a compile
        // error. It first runs after 0.01 s and then every second. lastCheckTime is reset so time
        // spent disabled is not counted.
        InvokeRepeating("ReleaseAtals", 0.01f, 1f);
    }
    public override void OnDisable()
    {
        CancelInvoke("ReleaseAtals");
    }

    void ReleaseAtals()
    {
        // On a non-low device, a check runs once more than 60 atlases are tracked, and the release
        // limit is the unused count minus 30. With 40 unused, up to 10 expired atlases go. With
        // 25, the limit is 0, nothing is aged, and lastCheckTime still moves on, so that interval
        // is never counted. Low devices use 45 and 15.
        int releaseCount = 30;
        int tryRelaeseCount = 60;
        if (DeviceProfiler.CurrDeviceLevel == DeviceProfiler.DeviceLevel.LOW)
        {
            tryRelaeseCount = 45;
            releaseCount = 15;
        }
        if (atlasRefInfos.Count > tryRelaeseCount)
        {
            CheckUnusedAtlas();
        }
        ReleaseUnusedAtlas(Mathf.Max(0, unusedAtlasInfos.Count - releaseCount));
        lastCheckTime = Time.time;
    }
}
