/*
 * Loads a list of LoadCache entries through ResourcePool and counts finished requests to report
 * progress. In battle mode it also records loaded effect and character prefabs by bundle name, and
 * a scene prefab under key 0. Callers fill m_cacheList and then call Init, which resets the
 * counter and issues one request per entry. OnDestroy releases every entry by its normalised name.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class SceneAsycn
{
    public Dictionary<string, GameObject> effect_Mon = new Dictionary<string, GameObject>();
    public Dictionary<int, GameObject> gate_dic = new Dictionary<int, GameObject>();
    public List<LoadCache> m_cacheList = new List<LoadCache>();
    private int current_Count;
    private int All_Count;
    private bool battle;

    /// <summary>
    /// Fraction of entries finished, failures included; for example, 3 of 4 gives 0.75. An empty
    /// list gives 0/0, which as a float is NaN.
    /// </summary>
    public float pro_value
    {
        get
        {
            return (((float) this.current_Count) / ((float) this.m_cacheList.Count));
        }
    }

    public void Init(bool isbattle)
    {
        this.battle = isbattle;
        this.All_Count = this.m_cacheList.Count;
        this.current_Count = 0;
        this.StartLoad();
    }

    private void InitEffect_Monster(GameObject go, string resname)
    {
        if (!this.effect_Mon.ContainsKey(resname))
        {
            this.effect_Mon.Add(resname, go);
        }
    }

    /// <summary>
    /// Every call passes index 0, so only the first scene prefab to load is kept.
    /// </summary>
    private void InitGate(GameObject go, int indexid)
    {
        if (!this.gate_dic.ContainsKey(indexid))
        {
            this.gate_dic.Add(indexid, go);
        }
    }

    private void OnResBundleLoaded(List<ResourceBundle> bundles)
    {
        this.current_Count++;
    }

    private void OnResFileLoaded(List<ResourceFile> files)
    {
        this.current_Count++;
    }

    private void OnResGoLoaded(Resource resource)
    {
        // The counter is raised before the battle check, so progress advances in every mode.
        this.current_Count++;
        if (this.battle)
        {
            string resType = resource.ResType;
            switch (resType)
            {
                case "GAMEOBJECT_ALONE_IMAGE":
                    return;

                case "OBJECT_AUDIO":
                    return;

                case "GAMEOBJECT_EFFECT":
                    this.InitEffect_Monster(resource.Prefab, resource.mainBundleName);
                    return;

                case "GAMEOBJECT_SCENE":
                    this.InitGate(resource.Prefab, 0);
                    return;

                case "GAMEOBJECT_CHARACTER":
                    this.InitEffect_Monster(resource.Prefab, resource.mainBundleName);
                    return;
            }
            // Reached only for types outside the five cases above; image and audio resources
            // return silently.
            UnityEngine.Debug.LogError(" 201407221435 resource.ResType:" + resource.ResType);
        }
    }

    private void OnResGoLoadError(Resource resource)
    {
        // Failures count as finished too, so pro_value can reach 1 even when some loads fail.
        this.current_Count++;
    }

    public void OnDestroy()
    {
        using (List<LoadCache>.Enumerator enumerator = this.m_cacheList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                LoadCache current = enumerator.Current;
                // Releases by each entry's name, which StartLoad has already rewritten to the
                // normalised form used in the request.
                ResourcePool.ReleaseResource(current.name);
            }
        }
    }

    private void StartLoad()
    {
        for (int i = 0; i < this.m_cacheList.Count; i++)
        {
            LoadCache cache = this.m_cacheList[i];
            // Names that are empty or "0" are only logged; they are still normalised and
            // requested.
            if ((cache.name == string.Empty) || (cache.name == "0"))
            {
                UnityEngine.Debug.LogError("item.name :" + cache.name);
            }
            // Writes the normalised name back into the entry so OnDestroy later releases the same
            // name that was requested.
            cache.name = StrFixed.Add_After_assetbundle(cache.name);
            ResourcePool.RequestResource(cache.name, cache.type, new Action<Resource>(this.OnResGoLoaded), new Action<Resource>(this.OnResGoLoadError));
        }
    }
}
