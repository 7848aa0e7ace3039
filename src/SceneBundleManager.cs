/*
 * Loads level scenes and scene-related prefabs from asset bundles. Each bundle name is built from
 * a prefix, the lowercased name and the ".aba" suffix, and the bundle is requested synchronously
 * from ResourceBundlePoolEVDATO. LoadLevelSync first switches to an intermediate scene; a
 * coroutine then loads the "s_" bundle at the end of the frame, keeps it in sceneAB and loads the
 * level. OnSceneLoadComplete unloads sceneAB, rebinds shared textures and particle materials on
 * the scene's SceneHolder, and starts LoadSceneMesh. That coroutine assigns meshes over several
 * frames, may static-batch the scene, and finally calls the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

public class SceneBundleManager :SingletonBehaviour<SceneBundleManager>
{
    /// <summary>
    /// Bundle of the level being loaded, set by LoadRealScene. OnSceneLoadComplete unloads it with
    /// Unload(false), which frees the bundle data but keeps the scene objects already loaded from
    /// it.
    /// </summary>
    AssetBundle sceneAB = null;

    #region 
    AssetBundle LoadLevelAssetBundle(string sceneName)
    {
        string sn = sceneName.ToLower();
        if (sn.isNullOrEmpty())
        {
            Debug.LogError("load scene name is null");
            return null;
        }

        //关卡场景文件前辍是"s"
        sn = StrFixed.Add_After_assetbundle(sn);
        // The suffix is added before the prefix: "Forest" becomes "forest", then "forest.aba",
        // then "s_forest.aba". An empty name or a missing bundle is logged and gives null.
        sn = "s_" + sn;
        AssetBundle ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(sn);

        if (ab == null)
        {
            Debug.LogError(" scene assetbundle is null name:" + sn);
        }
        return ab;
    }

    #region 外部接口
    public void LoadLevelSync(string name)
    {
        //在加载资源之前先加载一个空白场景,防止2个场景占用内存过大
        Application.LoadLevel("guo_duscene");
        // The scene switch above is only issued here; the coroutine waits for the end of the frame
        // before requesting the level bundle.
        StartCoroutine(LoadRealScene(name));
    }

    IEnumerator LoadRealScene(string sn)
    {
        yield return new WaitForEndOfFrame();
        sceneAB = null;
        sceneAB = LoadLevelAssetBundle(sn);
        if (sceneAB != null)
        {
            // The level is loaded by the plain name passed in, not the bundle name; the bundle
            // only has to be loaded so Application.LoadLevel can find the scene.
            Application.LoadLevel(sn);
        }
        else
        {
            Debug.LogError(" 加载的关卡不存在！ 资源名字: " + sn);
        }
    }
    #endregion 外部接口
    #endregion 地图加载接口

    /// <summary>
    /// 在正常场景机上的基础上,叠加一层场景
    /// </summary>
    /// <param name="name"></param>
    public void LoadLevelAddSync(string name)
    {
        AssetBundle ab = null;
        // Uses the same bundle lookup as a full level load, but the scene is added on top of the
        // current one, and the bundle is held only in this local rather than in sceneAB.
        ab = LoadLevelAssetBundle(name);
        if (ab != null)
        {
            Application.LoadLevelAdditive(name);
        }
    }

    /// <summary>
    /// 剧编孤儿静态场景 带文化剧编 ab名字
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject LoadAloneSceneBG(string name)
    {
        // Example: "Hall" becomes "scenebg_hall.aba". The main asset is cloned, so the caller gets
        // a scene instance; Unload(false) frees the bundle while the clone stays.
        string tempPath = "scenebg_" + name.ToLower();
        tempPath = StrFixed.Add_After_assetbundle(tempPath);

        var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(tempPath);
        if (ab != null)
        {
            var go = GameObject.Instantiate<GameObject>(ab.mainAsset as GameObject);
            ResourceHelper.FindInEditor(go);
            ab.Unload(false);
            return go;
        }

        Debug.LogError("LoadAloneSceneBG:" + tempPath);
        return null;
    }
    /// <summary>
    /// 创建刷怪器
    /// </summary>
    /// <returns>The spawners asset.</returns>
    /// <param name="name">Name.</param>
    public GameObject LoadSpawnersAsset(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            Debug.LogError("LoadSpawnersAsset error , para is null!");
            return null;
        }
        // Example: "Wave1" gives "sp_wave1.aba". The prefab asset itself is returned, not an
        // instance, so callers must instantiate it.
        string path = "sp_" + StrFixed.Add_After_assetbundle(name.ToLower());
        AssetBundle resAb =  ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(path);
        if (resAb != null)
        {
            GameObject sp =  resAb.mainAsset as GameObject;
			ResourceHelper.FindInEditor(sp);
			resAb.Unload(false);
            return sp;
        }
        else
        {
            return null;
        }
    }
	/// <summary>
	/// 加载光墙预设.
	/// </summary>
	/// <returns>The light wall asset.</returns>
	/// <param name="name">Name.</param>
	public GameObject LoadLightWallAsset(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			Debug.LogError("LoadLightWallAsset error , para is null!");
			return null;
		}
		// Works like LoadSpawnersAsset but with the "sd_" prefix and no FindInEditor call; the
		// result is again the uninstantiated prefab.
		string path = "sd_" +StrFixed.Add_After_assetbundle(name.ToLower());
		AssetBundle resAb =  ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(path);
		if (resAb != null)
		{
			GameObject sp =  resAb.mainAsset as GameObject;
			resAb.Unload(false);
			return sp;
		}
		else
		{
			return null;
		}
	}
    /// <summary>
    /// 加载剧编
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObject LoadJuBian(string name)
    {
        // Builds "sa_<lowercased name>.aba" and returns a clone of the main asset, or null after
        // logging the bundle name.
        string tempPath = "sa_" + name.ToLower();
        tempPath = StrFixed.Add_After_assetbundle(tempPath);

        var ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(tempPath);
        if (ab != null)
        {
            var go = GameObject.Instantiate<GameObject>(ab.mainAsset as GameObject);
            ab.Unload(false);
            return go;
        }

        Debug.LogError("加载剧编ab失败:" + tempPath);
        return null;
    }







    #region 地图加载完成
    IEnumerator LoadSceneMesh(SceneHolder sh, Action callback)
    {
        // Caches meshes by bundle name for this run only, so filters that share a mesh load its
        // bundle once; the cache is cleared before batching.
        Dictionary<string, Mesh> meshlist = new Dictionary<string, Mesh>(); 
        if(sh.mflist != null)
        {
            MeshFilterPair mfp = null;
            Mesh mesh = null;
            string abName = string.Empty;
            for (int i = 0; i < sh.mflist.Count; i++)
            {
                mfp = sh.mflist[i];
                mesh = null;
                if (mfp.meshFilter != null)
                {
                    meshlist.TryGetValue(mfp.meshAbName, out mesh);
                    if(mesh == null)
                    {
                        abName = StrFixed.Add_After_assetbundle(mfp.meshAbName);
                        AssetBundle ab = ResourceBundlePoolEVDATO.RequestResourceBundleImmediate(abName);
                        if (ab != null)
                        {
                            mesh = ab.mainAsset as Mesh;
                            meshlist.Add(mfp.meshAbName, mesh);
                            ab.Unload(false);
                        }
                        else
                        {
                            Debug.LogError("load scene mesh ab error:" + abName);
                            // A failed bundle skips the assignment and also the yield check for
                            // this index. A later filter with the same name tries the load again.
                            continue;
                        }
                    }
                    
                    mfp.meshFilter.sharedMesh = mesh;
                }

                // Yields when i is 0, 18, 36 and so on, so the synchronous loads are spread at
                // about 18 filters per frame.
                if (i % 18 == 0)
                    yield return null;
            }
        }
        meshlist.Clear();
        
        // Static batching runs only when the device reports more than 600 MB of memory and the
        // scene has more than 10 mesh filters. It combines everything under the holder's root
        // object.
        if(sh != null && sh.transform != null && SystemInfo.systemMemorySize > 600 && sh.mflist != null && sh.mflist.Count > 10 )
        {
            StaticBatchingUtility.Combine(sh.transform.root.gameObject);
        }
        // The callback runs only after every mesh is assigned and batching is done.
        if (callback != null)
            callback();

        yield return null;
    }

    /// <summary>
    /// 地图加载完成
    /// </summary>
    /// <param name="callback"></param>
    public void OnSceneLoadComplete(Action callback)
    {
        // sceneAB is only set by LoadRealScene; if no level bundle was loaded it is null and
        // skipped here.
        if (sceneAB != null)
            sceneAB.Unload(false);

        SceneHolder sh = GameObject.FindObjectOfType<SceneHolder>();
        if(sh != null)
        {
            GameObject unuseGo = GameObject.Find("unuse512");
            // On devices reporting under 1000 MB, the object named "unuse512" is destroyed
            // immediately, before textures are rebound.
            if (unuseGo != null && SystemInfo.systemMemorySize < 1000)
            {
                GameObject.DestroyImmediate(unuseGo);
            }

            for (int i = 0; i < sh.ulist.Count; i++)
            {
                if (sh.ulist[i] == null)
                    continue;
                // Null entries are skipped. Each remaining entry gets the texture property named
                // by sd_Property set from the shared texture named by sd_tex.
                sh.ulist[i].mat.SetTexture(sh.ulist[i].sd_Property, SingletonTemplate<Res>.Singleton.GetShareTexture(sh.ulist[i].sd_tex, false));
            }
            List<ParticleMatHolder> pmlist = ToolsEx.FindScriptInChilds<ParticleMatHolder>(sh.gameObject);
            for (int i = 0; i < pmlist.Count; i++)
            {
                pmlist[i].SetMaterilAttribute();
            }
            // The callback is handed to the coroutine, so it runs when the meshes are done rather
            // than here; without a SceneHolder it runs at once.
            StartCoroutine(LoadSceneMesh(sh, callback));
        }
        else if (callback != null)
        {
            callback();
        }
    }
    #endregion
}
