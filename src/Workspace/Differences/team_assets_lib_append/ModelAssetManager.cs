/*
 * Caches character models, their part textures, animation clips and materials loaded from asset
 * bundles, and ages them with integer life counters. The Get methods load synchronously on a miss
 * (GetModelAsync does so through a coroutine), keep the loaded main asset, unload the bundle with
 * Unload(false), and raise the entry's life to at least the requested value. Loading a model also
 * binds each part's texture and the needed clips through LoadModelCtexAndClips. ClearAll
 * decrements every life counter and destroys models and textures beyond a device-dependent cap.
 * TryClearAsset then removes and destroys entries whose life reached zero or whose object is gone,
 * so anything fetched since the last ClearAll survives it.
 */
using UnityEngine;
using System.Collections.Generic;

//Active Resource Manager
//所有通过M_CharactorCreator申请的资源都应该放入这个System。
//对于玩家: 目前需要缓存的内容有角色displayModel每一个idx下的AssetBundle
//对于怪物: 目前需要缓存的内容有 怪物displayModel的AssetBundle,怪物身上的动画AssetBundle
//AssetLifeTime管理 共享的贴图 被引用次数
public class ModelAssetManager:SingletonBehaviour<ModelAssetManager>
{
    //客户端资源生命周期为2次LogicFrame
    const int AssetDefaultLiftValue = 2;

    /// <summary>
    /// Model cache keyed by "c_" plus the lowercased model name; an entry whose model has been
    /// destroyed is reloaded into the same object by GetModel.
    /// </summary>
    readonly Dictionary<string, ModelUsage> modelAssets = new Dictionary<string, ModelUsage>();
    /// <summary>
    /// Materials keyed by the name exactly as passed to GetMaterialAsset, not lowercased; each
    /// ClearAll empties the whole map, so materials are read from bundles again afterwards.
    /// </summary>
    private readonly Dictionary<string, Material> materialAssets = new Dictionary<string, Material>();
    /// <summary>
    /// Textures keyed by their full bundle name and filled both from model parts and from material
    /// dependency lists, so both paths share one texture per bundle.
    /// </summary>
    private readonly Dictionary<string, CharacterTex2DUsage> charTexAssets = new Dictionary<string, CharacterTex2DUsage>();
    /// <summary>
    /// Clips keyed by bundle name; ClearAll only ages these, and only TryClearAsset destroys them.
    /// </summary>
    private readonly Dictionary<string, AnimationClipUsage> charAnimAssets = new Dictionary<string, AnimationClipUsage>();

    /// <summary>
    /// Each Get raises a life counter with Max, each ClearAll subtracts one, and TryClearAsset
    /// drops entries at zero or below. Example: a texture cached with 2 survives one ClearAll (2 to
    /// 1) and is dropped after the second (1 to 0) unless it is fetched again in between.
    /// </summary>
    class CharacterTex2DUsage
    {
        public Texture2D tex2d;
        public int lifeValue = AssetDefaultLiftValue;
    }

    class AnimationClipUsage
    {
        public AnimationClip clip;

        public int lifeValue = AssetDefaultLiftValue;
    }
        
    /// <summary>
    /// Model entries start with life 1, so a model that is not fetched again becomes removable
    /// after a single ClearAll. onCmp gathers GetModelAsync callbacks, which fire once when a load
    /// completes and are then cleared.
    /// </summary>
    class ModelUsage
    {
        public GameObject model;
        public bool isLoading = false;

        public int lifeValue = 1;

        public OnLoadComplete onCmp;
    }

    #region 角色动画
    //动画播放
    public AnimationClip GetAnimationClip(string abName, int lifeValue = AssetDefaultLiftValue)
    {
        // A cache hit with a live clip returns it and lifts its life with Max, so a shorter
        // requested life never shortens an existing one. A null entry is removed, and an entry
        // whose clip is gone falls through and is overwritten by the reload.
        if (StringExtension.isNullOrEmpty(abName))
            return null;

        if (charAnimAssets.TryGetValue(abName, out var tex2dUsage))
        {
            if (tex2dUsage != null)
            {
                if (tex2dUsage.clip != null)
                {
                    tex2dUsage.lifeValue = Mathf.Max(tex2dUsage.lifeValue, lifeValue);
                    return tex2dUsage.clip;
                }
            }
            else
            {
                charAnimAssets.Remove(abName);
            }
        }

        // On a miss the bundle is loaded synchronously and its main asset is taken; only a main
        // asset that is an AnimationClip is cached, and anything else yields null.
        var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
        if (ab == null)
        {
            Debug.LogError(" model anim assetbundle is null name:" + abName);
			return null;
        }

        var clip = ab.mainAsset as AnimationClip;
        if (clip != null)
        {
            charAnimAssets[abName] = new AnimationClipUsage
            {
                clip = clip,
                lifeValue = lifeValue
            };
        }

        // Unload(false) frees the bundle but keeps the loaded clip alive, which is why the cache
        // itself must hold the clip and later destroy it.
        ab.Unload(false);
        return clip;
    }

    /// <summary>
    /// Resolves a clip name to a bundle through the holder's dependency list: the first entry
    /// ending in "_" + clipName + the bundle suffix, lowercased. Example: "Run" matches an entry
    /// ending in "_run" plus the suffix. Entries are compared as stored, so they must already be
    /// lowercase to match. With no match, the string overload receives null.
    /// </summary>
    public AnimationClip GetAnimationClip(CharactorHolder holder, string clipName, int lifeValue = AssetDefaultLiftValue)
    {
        if (holder == null)
        {
            Debug.LogError("GetAnimationClip()  para CharactorHolder is null...");
            return null;
        }

        string endStr = ("_" + clipName + StrFixed.GetAfterAB);
        endStr = endStr.ToLower();

        var abName = holder.aniDic.depAnimList.Find(value =>
        {
            if (value.EndsWith(endStr))
                return true;
            return false;
        });

        return GetAnimationClip(abName, lifeValue);
    }
    #endregion

    #region 角色外形

    // 角色贴图
    private void LoadModelCtexAndClips(GameObject model, bool loadAllAniClip, int lifeValue = AssetDefaultLiftValue)
    {
        if (model == null)
            return;

        // For each non-null part in ulist, binds the texture from bundle "ctex_" + lowercased
        // sd_tex + suffix to that part's material property. The texture is loaded and cached on
        // first use and reused after that.
        var holder = model.GetComponent<CharactorHolder>();
        if (holder != null)
        {
            for (int j = 0; j < holder.ulist.Count; j++)
            {
                if (holder.ulist[j] == null) continue;

                var ctexName = "ctex_" + holder.ulist[j].sd_tex.ToLower() + StrFixed.GetAfterAB;
                if (!charTexAssets.ContainsKey(ctexName))
                {
                    var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(ctexName);
                    if (ab == null)
                    {
                        Debug.LogError(" model ctex assetbundle is null name:" + ctexName);
                        continue;
                    }

                    var mainTex = ab.mainAsset as Texture2D;
                    if (mainTex != null)
                    {
                        holder.ulist[j].mat.SetTexture(holder.ulist[j].sd_Property, mainTex);
                    }
                    else
                    {
                        Debug.LogError(" model ctex assetbundle  tex is null name:" + ctexName);
                    }
                    // The entry is cached even when the main asset was not a Texture2D;
                    // TryClearAsset drops such an entry because its tex2d is null.
                    ab.Unload(false);
                    charTexAssets.Add(ctexName, new CharacterTex2DUsage { tex2d = mainTex, lifeValue = lifeValue });

                }
                else
                {
                    // If the texture is already cached, its life is lifted and the shared texture
                    // is bound, so parts across models reuse one Texture2D per bundle.
                    charTexAssets[ctexName].lifeValue = Mathf.Max(charTexAssets[ctexName].lifeValue, lifeValue);
                    holder.ulist[j].mat.SetTexture(holder.ulist[j].sd_Property, charTexAssets[ctexName].tex2d);
                }
            }

            if (holder.aniDic.ani != null)
            {
                // When a default animation is named, only that clip is loaded. Both model getters
                // force loadAllAniClip to false, so the branch that loads every dependency clip
                // runs only for holders without a default animation. HasClip keeps repeat calls
                // from adding the same clip twice.
                if (!string.IsNullOrEmpty(holder.aniDic.defaultAnim) && !loadAllAniClip)
                {
                    var clip = GetAnimationClip(holder, holder.aniDic.defaultAnim, lifeValue);
                    if (clip != null && !holder.aniDic.ani.HasClip(clip.name))
                    {
                        holder.aniDic.ani.AddClip(clip, clip.name);
                    }
                }
                else
                {
                    var otherClip = holder.aniDic.depAnimList;
                    if (otherClip != null)
                    {
                        var count = otherClip.Count;
                        AnimationClip clip = null;
                        for (int i = 0; i < count; i++)
                        {
                            clip = GetAnimationClip(otherClip[i], lifeValue);
                            if (clip != null && !holder.aniDic.ani.HasClip(clip.name))
                            {
                                holder.aniDic.ani.AddClip(clip, clip.name);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("CharactorHolder is null when ExtractCharatorSyncImmediate..." + model.name);
        }
    }

    /// <summary>
    /// Synchronous model fetch. Example: "Hero" becomes key "c_hero" and the bundle name from
    /// StrFixed.Add_After_assetbundle("c_hero"). A cached live model is returned after its effect
    /// textures, part textures and clips are rebound. On a miss the bundle is loaded, any callbacks
    /// queued on the entry are fired with the new model and cleared, and the entry is stored.
    /// Returns null for an empty name or a missing bundle.
    /// </summary>
    public GameObject GetModel(string name, bool loadAllAniClip = false)
    {
        loadAllAniClip = false;//服务器强势需求：暂时只给加载配置动画
        if (string.IsNullOrEmpty(name))
        {
            Debug.LogError("GetCharactorModel error,name is null..");
            return null;
        }

        var lifeValue = 1;
        name = ("c_" + name.ToLower());
        ModelUsage assetUsage = null; 
        modelAssets.TryGetValue(name, out assetUsage);
        if (assetUsage != null && assetUsage.model != null)
        {
            assetUsage.lifeValue = Mathf.Max(assetUsage.lifeValue, lifeValue);
            ResourceHelper.FindEffectTexture(assetUsage.model);
            LoadModelCtexAndClips(assetUsage.model, loadAllAniClip, lifeValue);
            return assetUsage.model;
        }
        else
        {
            string abName = StrFixed.Add_After_assetbundle(name);
            var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
            if (ab == null)
            {
                Debug.LogError("GetCharactorModel error,assetbundle is null:" + abName);
                return null;
            }
            if (assetUsage == null)
            {
                assetUsage = new ModelUsage() { lifeValue = lifeValue };
            }

            assetUsage.isLoading = false;
            assetUsage.model = ab.mainAsset as GameObject;
            if (assetUsage.onCmp != null)
            {
                assetUsage.onCmp(assetUsage.model);
                assetUsage.onCmp = null;
            }
            ResourceHelper.FindEffectTexture(assetUsage.model);
            // On a first load, part textures and clips get the default life of 2, while the model
            // itself keeps 1.
            LoadModelCtexAndClips(assetUsage.model, loadAllAniClip, AssetDefaultLiftValue);
            ResourceHelper.FindInEditor(assetUsage.model);
            // The entry is stored only after a successful load, so a failed load leaves no new
            // entry behind.
            modelAssets[name] = assetUsage;
            ab.Unload(false);
            return assetUsage.model;
        }
    }

    public delegate void OnLoadComplete(GameObject g);
    //异步加载角色外形的AssetBundle
    public void GetModelAsync(string name, OnLoadComplete onCmp, bool loadAllAniClip = false)
    {
        loadAllAniClip = false;//服务器强势需求
        if (string.IsNullOrEmpty(name))
        {
            Debug.LogError("GetCharactorModel error,name is null..");
            return;
        }

        var lifeValue = 1;
        name = ("c_" + name.ToLower());
        ModelUsage assetUsage = null;
        modelAssets.TryGetValue(name, out assetUsage);

        // A cache hit runs the callback synchronously before returning, so callers must cope with
        // being called back from inside this call.
        if (assetUsage != null && assetUsage.model != null)
        {
            assetUsage.lifeValue = Mathf.Max(assetUsage.lifeValue, lifeValue);
            ResourceHelper.FindEffectTexture(assetUsage.model);
            LoadModelCtexAndClips(assetUsage.model, loadAllAniClip, lifeValue);
            if (onCmp != null) { onCmp(assetUsage.model); }
            return;
        }

        if (assetUsage == null)
        {
            assetUsage = new ModelUsage() { lifeValue = lifeValue };
        }

        // Callbacks from repeated requests for the same model are chained into one multicast
        // delegate, and all of them fire once when the load completes.
        if (assetUsage.onCmp == null)
        {
            assetUsage.onCmp = onCmp;
        }
        else
        {
            assetUsage.onCmp += onCmp;
        }

        //异步等待一个加载
        if (!assetUsage.isLoading)
        {
            string abname = StrFixed.Add_After_assetbundle(name);
            // The bundle loads in a coroutine; if it is missing, the error is logged and the
            // queued callbacks are not invoked.
            CoroutineManager.Singleton.startCoroutine(ResourceBundlePoolEVDATO.RequestResourceBundleAsync(abname, (AssetBundle ab) =>
            {
                if (ab == null)
                {
                    Debug.LogError("GetCharactorModel error,assetbundle is null:" + abname);
                    return;
                }
                //成功才赋值
                assetUsage.model = ab.mainAsset as GameObject;
                ResourceHelper.FindEffectTexture(assetUsage.model);
                LoadModelCtexAndClips(assetUsage.model, loadAllAniClip);
                ResourceHelper.FindInEditor(assetUsage.model);
                // The entry enters modelAssets only here, after a successful load.
                modelAssets[name] = assetUsage;
                assetUsage.isLoading = false;
                assetUsage.model = ab.mainAsset as GameObject;
                ab.Unload(false);
                if (assetUsage.onCmp != null)
                {
                    assetUsage.onCmp(assetUsage.model);
                    assetUsage.onCmp = null;
                }
                assetUsage.isLoading = false;
            }));
        }
    }

    #endregion

    #region 材质资源
    public Material GetMaterialAsset(string name)
    {
        // The bundle name is "cmat_" + the lowercased name with the bundle suffix, while the cache
        // key is the name as given, so names that differ only in case are cached separately.
        var abName = "cmat_" + StrFixed.Add_After_assetbundle(name.ToLower());
        Material retMat = null;
        materialAssets.TryGetValue(name, out retMat);

        if (retMat == null)
        {
            AssetBundle ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
            if (ab != null)
            {
                retMat = ab.mainAsset as Material;
                // A StringHolder asset named "DepAB" in the same bundle lists the texture bundles
                // this material depends on.
                var holder = (StringHolder)ab.LoadAsset("DepAB", typeof(StringHolder));
                if (holder == null)
                {
                    Debug.LogError(" mataril depab is null when ExtractMatrialSyncImmediate...");
                }

                if (holder != null && holder.content != null && holder.content.Length > 0)
                {
                    var ctexDepList = new List<string>(holder.content);

                    // Each dependency is taken from the texture cache, or loaded and cached, with
                    // its life reset to 2, and is assigned as mainTexture. Later entries overwrite
                    // earlier ones, so with content {"a", "b"} the material ends up with b's
                    // texture.
                    for (int i = 0; i < ctexDepList.Count; i++)
                    {
                        if (charTexAssets.ContainsKey(ctexDepList[i]))
                        {
                            charTexAssets[ctexDepList[i]].lifeValue = AssetDefaultLiftValue;
                            retMat.mainTexture = charTexAssets[ctexDepList[i]].tex2d;
                        }
                        else
                        {
                            var ctabAsset = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(ctexDepList[i]);
                            if (ctabAsset == null || null == ctabAsset.mainAsset)
                            {
                                Debug.LogError(ctexDepList[i] + " mataril depab ctex is null");
                                continue;
                            }

                            charTexAssets.Add(ctexDepList[i], new CharacterTex2DUsage { tex2d = ctabAsset.mainAsset as Texture2D, lifeValue = AssetDefaultLiftValue });
                            retMat.mainTexture = ctabAsset.mainAsset as Texture2D;
                            ctabAsset.Unload(false);
                        }
                    }
                }
                // In the Unity editor the shader is looked up again by name, so the editor's own
                // copy of that shader is used.
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    if (retMat != null)
                    {
                        retMat.shader = Shader.Find(string.Empty + retMat.shader.name);
                    }
                }

                // The material is cached under the raw name; a missing bundle returns null and
                // caches nothing.
                materialAssets[name] = retMat;
                ab.Unload(false);
                return retMat;
            }
        }
        return retMat;
    }

    #endregion

    /// <summary>
    /// 资源释放逻辑
    /// </summary>
    public void ClearAll()
    {
        // Up to 40 models and 40 textures (30 on low-end devices) are kept before any are
        // destroyed. Example: 45 models on a non-low device destroys the first 5 live models in
        // dictionary enumeration order.
        var releaseDeg = DeviceProfiler.CurrDeviceLevel != DeviceProfiler.DeviceLevel.LOW ? 40 : 30;

        //释放最大外形数量
        var releaseCount = Mathf.Max(0, modelAssets.Count - releaseDeg);
        foreach (var m in modelAssets)
        {
            if (m.Value == null)
            {
                continue;
            }
            if (releaseCount > 0 && m.Value.model != null)
            {
                // Destroy takes effect at the end of the frame; the destroyed model then compares
                // equal to null, so the next TryClearAsset removes its entry.
                Object.Destroy(m.Value.model);
                releaseCount--;
            }
            // Every entry ages by one, including entries just destroyed.
            m.Value.lifeValue -= 1;
        }

        releaseCount = Mathf.Max(0, charTexAssets.Count - releaseDeg);
        foreach (var m in charTexAssets)
        {
            if (m.Value == null)
            {
                continue;
            }
            if (releaseCount > 0 && m.Value.tex2d != null)
            {
                Object.Destroy(m.Value.tex2d);
                releaseCount--;
            }
            m.Value.lifeValue -= 1;
        }

        //释放动画资源

        foreach (var m in charAnimAssets)
        {
            if (m.Value == null)
            {
                continue;
            }
            // Clips are only aged here and never destroyed; TryClearAsset decides whether they are
            // released.
            m.Value.lifeValue -= 1;
        }

        // Materials are not aged: the whole map is forgotten at once, and the Material objects are
        // not destroyed.
        materialAssets.Clear();
    }

    public void TryClearAsset()
    {
        // Keys are collected first and removed afterwards, because a Dictionary cannot be modified
        // while it is being enumerated.
        List<string> releaseKeyList = new List<string>();
        foreach (var entry in this.modelAssets)
        {
            ModelUsage pair = entry.Value;
            if (pair == null || pair.lifeValue <= 0 || pair.model == null)
                releaseKeyList.Add(entry.Key);
        }

        ModelUsage temp_ = null;
        for (int i = 0; i < releaseKeyList.Count; ++i)
        {
            modelAssets.TryGetValue(releaseKeyList[i], out temp_);
            // DestroyImmediate is called with allowDestroyingAssets set to true, since these
            // objects are assets loaded from bundles.
            if (temp_ != null && temp_.model != null)
                Object.DestroyImmediate(temp_.model, true);
            modelAssets.Remove(releaseKeyList[i]);
        }

        /*
         * 清理多余的AnimClip
         * lifeValue不好搞，会各种谜之错误，改成根据模型BundleChild的AnimatorController列表里的Animations来判断是否删除
         * 怪的是，BundleChild转AnimatorController转OverrideAnimatorController，
         * 原版的AnimatorController已经被改了，但当前StateName对应的AnimationClip还是原版的AnimationClip
         * 所以貌似已经没什么用了，Unity的面板会显示为NULL
         */

        HashSet<AnimationClip> usingClipSet = new HashSet<AnimationClip>();
        // Scans only the models that survived the pass above, enumerating each Animation
        // component's AnimationStates to gather clips still bound to a cached model.
        foreach (var entry in this.modelAssets)
        {
            CharactorHolder ch = entry.Value.model.GetComponent<CharactorHolder>();
            if (ch != null && ch.aniDic.ani != null)
            {
                foreach (AnimationState animState in ch.aniDic.ani)
                {
                    if (animState.clip != null)
                        usingClipSet.Add(animState.clip);
                }
            }
        }
        releaseKeyList.Clear();
        // A clip is released only when it still exists, its life has reached zero, and no cached
        // model's Animation still holds it.
        foreach (var entry in this.charAnimAssets)
        {
            AnimationClipUsage pair = entry.Value;
            if (pair == null || pair.lifeValue <= 0 || pair.clip == null)
            {
                if (pair.clip != null && !usingClipSet.Contains(pair.clip))
                    releaseKeyList.Add(entry.Key);
            }
        }
        AnimationClipUsage temp_2 = null;
        for (int i = 0; i < releaseKeyList.Count; ++i)
        {
            charAnimAssets.TryGetValue(releaseKeyList[i], out temp_2);if (temp_2 != null && temp_2.clip != null)
                Object.DestroyImmediate(temp_2.clip, true);
            charAnimAssets.Remove(releaseKeyList[i]);
        }
        releaseKeyList.Clear();

        // 清理多余材质贴图
        foreach (var entry in this.charTexAssets)
        {
            // Textures are released on expired life or a missing texture alone, without checking
            // whether a model still uses them.
            CharacterTex2DUsage pair = entry.Value;
            if (pair == null || pair.lifeValue <= 0 || pair.tex2d == null)
            {
                releaseKeyList.Add(entry.Key);
            }
        }
        CharacterTex2DUsage temp_3 = null;
        for (int i = 0; i < releaseKeyList.Count; ++i)
        {
            charTexAssets.TryGetValue(releaseKeyList[i], out temp_3);
            if (temp_3 != null && temp_3.tex2d != null)
                Object.DestroyImmediate(temp_3.tex2d, true);
            charTexAssets.Remove(releaseKeyList[i]);
        }
    }
}
