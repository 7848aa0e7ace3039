/*
 * Loads a scene's configured items and extra resources through ResourcePool and tracks each
 * pending request until the scene counts as complete. IScene.Init sets the names and starts
 * timing. LoadAsync reads the scene config, requests every item and instantiates loaded prefabs
 * under SceneRoot. Every request made by name is kept in resourceList, and its callbacks are
 * queued in loadRequestList. When no waiting request is left, OnLoadCompleted notifies the view
 * manager and the caller. OnEnter, OnExit and Destroy forward to the view manager for the scene
 * and its UI windows, and Destroy releases every resource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneEx : IScene
{
    private string sceneType;
    private string sceneName;
    private Action loadCompletedNotify;
    private SceneLoadPerf mPerf;
    /// <summary>
    /// Keyed by the normalised resFileName; OnStaticResLoaded looks items up by the loaded
    /// resource's mainBundleName.
    /// </summary>
    private Dictionary<string, InnerGameObject> innergoDic = new Dictionary<string, InnerGameObject>();
    /// <summary>
    /// Holds one Resource per distinct normalised bundle name, which lets later requests for the
    /// same name reuse or join it.
    /// </summary>
    private List<Resource> resourceList = new List<Resource>();
    /// <summary>
    /// May hold several requests for the same name; the completion callbacks remove all of them
    /// together.
    /// </summary>
    private List<SceneLoadRequest> loadRequestList = new List<SceneLoadRequest>();
    /// <summary>
    /// Starts true and is read by SceneCommon to let the completion steps run once.
    /// </summary>
    public bool onlyoneComplete = true;

    public SceneEx()
    {
    }

    void IScene.Destroy()
    {
        SingletonEx<ViewManager>.instance.InvokeViewDestroy(this.sceneName);
        // Each UI window resource gets a destroy notice before its bundle is released.
        foreach (Resource resource in this.resourceList)
        {
            if (resource.ResType == "GAMEOBJECT_UIWINDOW")
            {
                SingletonEx<ViewManager>.instance.InvokeViewDestroy(resource.Name);
            }
            ResourcePool.ReleaseResource(resource.mainBundleName);
        }
        // The list is cleared after the loop, so the release calls above run once per entry.
        this.resourceList.Clear();
        this.OnDestroy();
        if (this.AysycnData != null)
        {
            this.AysycnData.OnDestroy();
        }
    }

    void IScene.Init(string sceneName, string sceneType)
    {
        this.sceneType = sceneType;
        this.sceneName = sceneName;
        // The perf object is created on the first Init only and restarted on each later one.
        // OnEnter uses it, so Init must run first.
        if (this.mPerf == null)
        {
            this.mPerf = new SceneLoadPerf(sceneName);
        }
        this.mPerf.LoadStart();
    }

    void IScene.LoadAsync(Action loadComplted)
    {
        this.loadCompletedNotify = loadComplted;
        ConfigScene byName = ConfigSceneList.GetbyName(this.sceneName);
        // With no config the method returns after logging, and the stored completion callback is
        // never called.
        if (byName == null)
        {
            UnityEngine.Debug.LogError(" sceneName is null:" + this.sceneName);
        }
        else
        {
            foreach (SceneItem item in byName.rilist)
            {
                InnerGameObject obj2 = InnerGameObject.Create(item.Path, item.ResType, item.Visible);
                // Empty paths are logged and skipped. A repeated path keeps the first entry and
                // logs the duplicate.
                if (string.IsNullOrEmpty(obj2.resFileName))
                {
                    UnityEngine.Debug.LogError("Scene config error... sceneName：" + this.sceneName + " Please check the resPath is null ?");
                }
                else if (!this.innergoDic.ContainsKey(obj2.resFileName))
                {
                    this.innergoDic.Add(obj2.resFileName, obj2);
                }
                else
                {
                    UnityEngine.Debug.LogError("this.innergoDic.ContainsKey is true.............");
                }
            }
            foreach (string str in this.innergoDic.Keys)
            {
                // Every item uses waiting requests, so the scene completes only after all
                // configured items have succeeded or failed.
                this.LoadResourceAsync(this.innergoDic[str].resFileName, this.innergoDic[str].resType, new Action<Resource>(this.OnStaticResLoaded), new Action<Resource>(this.OnStaticResLoadError));
            }
            // Called after the requests are issued, not before.
            this.OnLoadStart();
        }
    }

    void IScene.OnEnter()
    {
        // UI windows receive their enter notice before the scene's own.
        foreach (Resource resource in this.resourceList)
        {
            if (resource.ResType == "GAMEOBJECT_UIWINDOW")
            {
                SingletonEx<ViewManager>.instance.InvokeViewEnter(resource.Name);
            }
        }
        SingletonEx<ViewManager>.instance.InvokeViewEnter(this.sceneName);
        this.mPerf.LoadEnd();
    }

    void IScene.OnExit()
    {
        foreach (Resource resource in this.resourceList)
        {
            if (resource.ResType == "GAMEOBJECT_UIWINDOW")
            {
                SingletonEx<ViewManager>.instance.InvokeViewExit(resource.Name);
            }
        }
        SingletonEx<ViewManager>.instance.InvokeViewExit(this.sceneName);
    }

    public string SceneName
    {
        get
        {
            return this.sceneName;
        }
    }

    public static SceneEx Current
    {
        get
        {
            // The as cast yields null when the current scene is not a SceneEx.
            return Singleton<SceneManagerEx>.instance.GetCurrentScene() as SceneEx;
        }
    }

    public static SceneEx Common
    {
        get
        {
            return Singleton<SceneManagerEx>.instance.GetCommonScene() as SceneEx;
        }
    }

    public static SceneEx Common_sec
    {
        get
        {
            return Singleton<SceneManagerEx>.instance.GetCommonScene_sec() as SceneEx;
        }
    }

    protected virtual void OnLoadStart()
    {
        SingletonEx<ViewManager>.instance.InvokeViewStart(this.sceneName);
    }

    protected virtual void OnLoadCompleted()
    {
        AssetLoadPerf.Output();
        SingletonEx<ViewManager>.instance.InvokeViewCompleted(this.sceneName, this.SceneRoot);
        // The caller's callback fires at most once. Later completions, such as after extra loads,
        // only reach the view manager.
        if (this.loadCompletedNotify != null)
        {
            this.loadCompletedNotify();
            this.loadCompletedNotify = null;
        }
    }

    public virtual void Update()
    {
    }

    public SceneAsycn AysycnData { get; set; }

    public GameObject SceneRoot { get; set; }

    private void OnStaticResLoaded(Resource resource)
    {
        // This guard relies on mainBundleName equalling the key built from the configured path.
        if (!this.innergoDic.ContainsKey(resource.mainBundleName))
        {
            UnityEngine.Debug.LogError(" resource.mainBundleName:" + resource.mainBundleName + " is not in innergoDic");
        }
        else if (this.SceneRoot == null)
        {
            UnityEngine.Debug.LogError("   this.SceneRoot  is  null");
        }
        else
        {
            InnerGameObject obj2 = this.innergoDic[resource.mainBundleName];
            // The processed flag stops a second callback for the same item from instantiating it
            // again.
            if (!obj2.processed)
            {
                GameObject obj3 = UnityEngine.Object.Instantiate<GameObject>(resource.Prefab);
                // Strips the suffix that Unity adds to instantiated copies, so the object keeps
                // the prefab's name.
                obj3.name = obj3.name.Replace("(Clone)", string.Empty);
                if (resource.ResType == "GAMEOBJECT_UIWINDOW")
                {
                    obj3.transform.SetParent(this.SceneRoot.transform);
                    // UI windows are only deactivated when configured inactive; otherwise they
                    // keep the prefab's own active state.
                    if (!obj2.activeInHierarchy)
                    {
                        obj3.SetActive(obj2.activeInHierarchy);
                    }
                    SingletonEx<ViewManager>.instance.InvokeViewCompleted(resource.Name, obj3);
                    ViewRootObject obj4 = obj3.AddComponent<ViewRootObject>();
                    // The view root is tagged with the prefab name and the "UGUIView" kind after
                    // the view manager has been told the window is ready.
                    obj4.Initalize(resource.Prefab.name, "UGUIView");
                }
                else
                {
                    obj3.transform.SetParent(this.SceneRoot.transform);
                    obj3.SetActive(obj2.activeInHierarchy);
                }
                obj2.processed = true;
            }
        }
    }

    private void OnStaticResLoadError(Resource errorResource)
    {
        // Any single failure marks every unprocessed item as processed, so items that load after
        // it are not instantiated.
        foreach (string str in this.innergoDic.Keys)
        {
            if (!this.innergoDic[str].processed)
            {
                this.innergoDic[str].processed = true;
            }
        }
        string str2 = string.Empty;
        string resType = errorResource.ResType;
        switch (resType)
        {
            case "GAMEOBJECT_ALONE_IMAGE":
                str2 = " AloneImage ";
                break;

            case "OBJECT_AUDIO":
                str2 = " Audio ";
                break;

            case "GAMEOBJECT_CHARACTER":
                str2 = " Character ";
                break;

            case "GAMEOBJECT_EFFECT":
                str2 = " Effect ";
                break;

            case "GAMEOBJECT_UIWINDOW":
                str2 = " UIWindow ";
                break;

            case "AnimatorCtrl":
                str2 = " AnimatorCtrl ";
                break;

            case "GAMEOBJECT_SCENE":
                str2 = " GAMEOBJECT_SCENE ";
                break;

            default:
                str2 = " unknow type ";
                break;
        }
        // The label comes from the switch above; any other type is reported as unknown.
        UnityEngine.Debug.LogError(string.Format(" load '{0} ' resoure  ' {1}' fail ", str2, errorResource.mainBundleName));
    }

    /// <summary>
    /// Returns true when no queued request still waits. Non-waiting requests are ignored, and each
    /// waiting one is logged by name. For example, three queued requests with one waiting give a
    /// count of 1 and a result of false.
    /// </summary>
    public bool IsLoadCompleted()
    {
        int num = this.loadRequestList.Count;
        if (num != 0)
        {
            for (int i = 0; i < this.loadRequestList.Count; i++)
            {
                if (!this.loadRequestList[i].iswait)
                {
                    num--;
                }
                else
                {
                    UnityEngine.Debug.LogError("Not completed resource : " + this.loadRequestList[i].resourceName);
                }
            }
        }
        return (num == 0);
    }

    protected virtual void OnDestroy()
    {
    }

    public void LoadResourceAsync(string resourceName, string resourceType, Action<Resource> onLoaded, Action<Resource> onLoadError)
    {
        this.LoadResourceAsyncWait(resourceName, resourceType, onLoaded, onLoadError, true);
    }

    public void LoadResourceAsyncWait(string resourceName, string resourceType, Action<Resource> onLoaded, Action<Resource> onLoadError, bool isWait)
    {
        // A name of "0" or an empty name is dropped without calling either callback.
        if (!(resourceName == "0") && (!(resourceName == string.Empty)))
        {
            resourceName = StrFixed.Add_After_assetbundle(resourceName);
            if (this.resourceList.Exists(delegate(Resource item)
            {
                return item.mainBundleName == resourceName;
            }))
            {
                Resource resource = this.resourceList.Find(delegate(Resource item)
                {
                    return item.mainBundleName == resourceName;
                });
                // A finished resource is answered at once, without queuing: onLoaded if it has a
                // prefab, otherwise onLoadError.
                if (resource.asyncLoadCompleted)
                {
                    if ((resource.Prefab != null) && (onLoaded != null))
                    {
                        onLoaded(resource);
                    }
                    if ((resource.Prefab == null) && (onLoadError != null))
                    {
                        onLoadError(resource);
                    }
                }
                else
                {
                    // Still loading, so the request joins the queue; the first request's callbacks
                    // find it by name and serve it too.
                    this.loadRequestList.Add(new SceneLoadRequest(resourceType, resourceName, onLoaded, onLoadError, isWait));
                }
            }
            else
            {
                if (resourceType == "GAMEOBJECT_UIWINDOW")
                {
                    SingletonEx<ViewManager>.instance.InvokeViewStart(resourceName);
                }
                // Queued before RequestResource, so the completion callback can find it among the
                // entries for this name.
                this.loadRequestList.Add(new SceneLoadRequest(resourceType, resourceName, onLoaded, onLoadError, isWait));
                Resource res = ResourcePool.RequestResource(resourceName, resourceType, delegate (Resource loadedRes) {
                    // FindAll returns a new list, so removing from loadRequestList inside ForEach
                    // does not disturb the iteration.
                    this.loadRequestList.FindAll(delegate (SceneLoadRequest item) {
                        return item.resourceName == resourceName;
                    }).ForEach(delegate (SceneLoadRequest request) {
                        this.loadRequestList.Remove(request);
                        if (request.onLoadedCallback != null)
                        {
                            request.onLoadedCallback(loadedRes);
                        }
                    });
                    if (this.loadRequestList.Count == 0)
                    {
                        this.OnLoadCompleted();
                    }
                    else
                    {
                        // Non-waiting requests do not hold up completion. For example, two
                        // remaining requests with iswait false bring the count to 0, and
                        // OnLoadCompleted runs.
                        int num = this.loadRequestList.Count;
                        for (int i = 0; i < this.loadRequestList.Count; i++)
                        {
                            if (!this.loadRequestList[i].iswait)
                            {
                                num--;
                            }
                        }
                        if (num == 0)
                        {
                            this.OnLoadCompleted();
                        }
                    }
                }, delegate (Resource errorRes) {
                    List<SceneLoadRequest> list = this.loadRequestList.FindAll(delegate (SceneLoadRequest item) {
                        return item.resourceName == resourceName;
                    });
                    foreach (SceneLoadRequest request in list)
                    {
                        this.loadRequestList.Remove(request);
                        if (request.onLoadErrorCallback != null)
                        {
                            request.onLoadErrorCallback(errorRes);
                        }
                    }
                    // Failure follows the same rule as success: once no waiting request remains,
                    // the scene completes even though this resource failed.
                    int waitCount = this.loadRequestList.Count;
                    for (int i = 0; i < this.loadRequestList.Count; i++)
                    {
                        if (!this.loadRequestList[i].iswait)
                        {
                            waitCount--;
                        }
                    }
                    if (waitCount == 0)
                    {
                        this.OnLoadCompleted();
                    }
                });
                // The Resource returned by the pool is stored so that later calls for the same
                // name hit the reuse branch above.
                this.resourceList.Add(res);
            }            
        }
    }

    /// <summary>
    /// Normalises the name like the load path and releases it in the pool. It then drops the first
    /// matching entry from resourceList, and nothing changes when there is none.
    /// </summary>
    public void ReleaseResource(string resourceName)
    {
        resourceName = StrFixed.Add_After_assetbundle(resourceName);
        ResourcePool.ReleaseResource(resourceName);
        Resource resource = this.resourceList.Find(delegate(Resource item)
        {
            return item.mainBundleName == resourceName;
        });
        this.resourceList.Remove(resource);
    }

    public void LoadAloneImageUGUI(string bundleFileName, Action<Sprite> onLoaded)
    {
        this.LoadAloneImageS(bundleFileName, onLoaded, delegate (string msg) {
            UnityEngine.Debug.LogError(msg);
        });
    }

    public void LoadEffect(string bundleFileName, Action<GameObject> onLoaded)
    {
        this.LoadEffect(bundleFileName, onLoaded, null);
    }

    public void LoadWeapon(string bundlefile, Action<GameObject> onLoaded)
    {
        this.LoadWeapon(bundlefile, onLoaded, null);
    }

    public void LoadWeapon(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
    }

    public void LoadCharacterAndAniCtrl(string modelname, string aniCtrlname, Action<GameObject> onLoaded)
    {
        GameObject _Player = null;
        GameObject _animation = null;
        bool loaderrer = false;
        // The character and controller loads run side by side; their callbacks only fill the
        // captured locals or set the error flag.
        this.LoadCharacter(modelname, delegate (GameObject go) {
            _Player = go;
        }, delegate (string msg) {
            loaderrer = true;
            UnityEngine.Debug.LogError("201407181535  LoadCharacterAndAniCtrl " + modelname + " fail.");
        });
        this.LoadAnimatorCtrl(aniCtrlname, delegate (GameObject goctrl) {
            _animation = goctrl;
        }, delegate (string msg) {
            loaderrer = true;
            UnityEngine.Debug.LogError("201407181536  LoadCharacterAndAniCtrl " + aniCtrlname + " fail.");
        });
        // The frame function returns false while either object is missing. It returns true once a
        // load has failed, which skips onLoaded, or once the controller from AniCotrolBase.rac has
        // been set on the first Animator found under the character.
        FramefuncManager.Add(new FrameFunc(delegate {
            if (loaderrer)
            {
                return true;
            }
            if ((_Player == null) || (_animation == null))
            {
                return false;
            }
            AniCotrolBase component = _animation.GetComponent<AniCotrolBase>();
            Animator animator = ToolsEx.FindScriptInChild<Animator>(_Player);
            if ((animator != null) && (component != null))
            {
                AnimatorOverrideController controller1 = new AnimatorOverrideController();
                controller1.runtimeAnimatorController = component.rac;
                animator.runtimeAnimatorController = controller1.runtimeAnimatorController;
            }
            else
            {
                UnityEngine.Debug.LogError("201407181536  set runtimeanimator error " + aniCtrlname + " fail.");
            }
            // Receives the character prefab passed by LoadCharacter, not a new instance.
            onLoaded(_Player);
            return true;
        }));
    }

    public void LoadCharacter(string bundleFileName, Action<GameObject> onLoaded)
    {
        this.LoadCharacter(bundleFileName, onLoaded, null);
    }

    public void LoadSound(string bundleFileName, Action<GameObject> onLoaded)
    {
        this.LoadSound(bundleFileName, onLoaded, null);
    }

    public void LoadUIWindow(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        this.LoadResourceAsync(bundleFileName, "GAMEOBJECT_UIWINDOW", delegate (Resource resource) {
            if (onLoaded != null)
            {
                onLoaded(resource.Prefab);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(resource.mainBundleName + " LoadError !");
            }
        });
    }

    public void LoadAlone(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        // Passes false, so this load never delays scene completion. Exceptions thrown by onLoaded
        // are caught and logged with the bundle name.
        this.LoadResourceAsyncWait(bundleFileName, "GAMEOBJECT_ALONE", delegate (Resource resource) {
            try
            {
                if (onLoaded != null)
                {
                    onLoaded(resource.Prefab);
                }
                else
                {
                    UnityEngine.Debug.LogError("  onLoaded   is null  desc 201408181652 ");
                }
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError(exception.Message + " desc 20140421544 ref. bundleFileName:" + bundleFileName);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(" desc kvr 201408181647  msg:" + resource.mainBundleName + " LoadError !");
            }
        }, false);
    }

    public void LoadAloneImageS(string bundleFileName, Action<Sprite> onLoaded, Action<string> onLoadError)
    {
        this.LoadResourceAsyncWait(bundleFileName, "GAMEOBJECT_ALONE_IMAGE", delegate (Resource resource) {
            try
            {
                // A prefab without AloneImageHolder throws here, and the catch below logs it.
                Texture texture = resource.Prefab.GetComponent<AloneImageHolder>().Texture;
                if (texture != null)
                {
                    // The sprite covers the whole texture, and its pivot is at Vector2.zero, the
                    // bottom-left corner.
                    Sprite obj2 = Sprite.Create(texture as Texture2D, new Rect(0f, 0f, (float) texture.width, (float) texture.height), Vector2.zero);
                    if (onLoaded != null)
                    {
                        onLoaded(obj2);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError(" load Success temptex is null  desc 201405281556");
                }
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError("[" + exception.Message + "] load Success but action bind error! bundleFileName:" + bundleFileName);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(" desc kvr 201311261939  msg:" + resource.mainBundleName + " LoadError !");
            }
        }, false);
    }

    public void LoadAloneImage(string bundleFileName, Action<Texture> onLoaded, Action<string> onLoadError)
    {
        this.LoadResourceAsyncWait(bundleFileName, "GAMEOBJECT_ALONE_IMAGE", delegate (Resource resource) {
            try
            {
                Texture texture = resource.Prefab.GetComponent<AloneImageHolder>().Texture;
                if (texture != null)
                {
                    if (onLoaded != null)
                    {
                        onLoaded(texture);
                    }
                }
                else
                {
                    UnityEngine.Debug.LogError(" load Success temptex is null  desc 201405281556");
                }
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError("[" + exception.Message + "] load Success but action bind error! bundleFileName:" + bundleFileName);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(" desc kvr 201311261939  msg:" + resource.mainBundleName + " LoadError !");
            }
        }, false);
    }

    public void LoadAnimatorCtrl(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        this.LoadResourceAsync(bundleFileName, "AnimatorCtrl", delegate (Resource resource) {
            try
            {
                if (onLoaded != null)
                {
                    onLoaded(resource.Prefab);
                }
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError(exception.Message + " desc 20140721544");
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(resource.mainBundleName + " LoadError !");
            }
            else
            {
                UnityEngine.Debug.LogError(resource.Name + " desc 201407201439 LoadAnimatorCtrl onLoadError...");
            }
        });
    }

    public void LoadEffect(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        if (!(bundleFileName == "0"))
        {
            // Effects come at once from EffectAssetManager, not through ResourcePool or
            // loadRequestList. A missing asset falls back to "eft_gun_bullet", and onLoaded may
            // still get null if that is missing too.
            GameObject effectAsset = SingletonBehaviour<EffectAssetManager>.Singleton.GetEffectAsset(bundleFileName, AssetsLevel.Scene);
            if (effectAsset == null)
            {
                effectAsset = SingletonBehaviour<EffectAssetManager>.Singleton.GetEffectAsset("eft_gun_bullet", AssetsLevel.Scene);
            }
            if (onLoaded != null)
            {
                onLoaded(effectAsset);
            }
        }
    }

    public void LoadCharacter(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        this.LoadResourceAsync(bundleFileName, "GAMEOBJECT_CHARACTER", delegate (Resource resource) {
            if (onLoaded != null)
            {
                onLoaded(resource.Prefab);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(resource.mainBundleName + " LoadError !");
            }
            else
            {
                UnityEngine.Debug.LogError("LoadCharacter fail ....");
            }
        });
    }

    public void LoadSound(string bundleFileName, Action<GameObject> onLoaded, Action<string> onLoadError)
    {
        // Uses a waiting request, so pending sounds hold up scene completion. Exceptions from
        // onLoaded are caught and logged.
        this.LoadResourceAsync(bundleFileName, "OBJECT_AUDIO", delegate (Resource resource) {
            try
            {
                if (onLoaded != null)
                {
                    onLoaded(resource.Prefab);
                }
            }
            catch (Exception exception)
            {
                UnityEngine.Debug.LogError(exception.Message + " desc 201503131657 ref. bundleFileName:" + bundleFileName);
            }
        }, delegate (Resource resource) {
            if (onLoadError != null)
            {
                onLoadError(resource.mainBundleName + " LoadError !");
            }
        });
    }
}
