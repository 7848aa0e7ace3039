/*
 * Keeps a reference-counted table of loaded resources by name and turns each one's main
 * AssetBundle into a usable Prefab. RequestResource queues a callback request, creates or reuses
 * the Resource entry, and asks ResourceBundlePool for the bundle only on the first reference. The
 * bundle pool later calls OnMainResourceBundleLoaded, which picks an extractor by ResType and sets
 * asyncLoadCompleted. CheckForCallback runs from RequestResource and on each frame while requests
 * remain, and fires the loaded or error callbacks. A release lowers refCount and removes the entry
 * at zero; a release that arrives before loading ends is held in beDelete until the bundle
 * arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ResourcePool
{
	/// <summary>
	/// 全部资源的对象池
	/// </summary>
	static Dictionary<string, Resource> resourceList = new Dictionary<string, Resource>();

	/// <summary>
	/// 全部资源请求列表，所有结束的请求都会被移除
	/// </summary>
	static List<ResourceRequest> requestList = new List<ResourceRequest>();

	//释放中的实例列表
	static List<string> removeList = new List<string>();

	public static Font myfont;
    public static bool Dynamic_font = true;   //!< 动态字体开关

	public static Resource RequestResource(string resourceName, string resouceType, System.Action<Resource> onLoaded, System.Action<Resource> onLoadError)
	{
		// The frame callback is registered only when the list is empty, which pairs with
		// FixedUpdateEx returning true once the list drains again.
		if (requestList.Count == 0)
		{
			//启动update
			FastFrameManager.Add(FixedUpdateEx);
		}


		requestList.Add(new ResourceRequest { loadedCallback = onLoaded,loadErrorCallback = onLoadError, requestMainFile = resourceName});

		//资源请求引用次数加1，若之前不存在该资源，则创建一个
		if (!resourceList.ContainsKey(resourceName))
        {
			// New entries start at refCount 0, so the check below issues one bundle request for
			// them. depBundleNames is left null here, so ReleaseResource hands only the main
			// bundle back.
			Resource newResource = Resource.Create(resourceName,resouceType);
            newResource.refCount = 0;
            newResource.mainBundleName = resourceName;
            newResource.depBundleNames = null;
			newResource.asyncLoadCompleted = false;
            newResource.beDelete = false;
            newResource.starttime = System.DateTime.Now.Ticks;
            newResource.usetime = 0;

            resourceList.Add(resourceName, newResource);
        }
        else
        {
            // A new request cancels a release deferred through beDelete and replaces the type used
            // to pick the extractor. It also restarts the timing that CheckForCallback reports.
            resourceList[resourceName].beDelete = false;
            resourceList[resourceName].ResType = resouceType;
            resourceList[resourceName].starttime = System.DateTime.Now.Ticks;
        }
		// Only the first reference triggers a bundle request, and later callers wait on the same
		// entry. The bundle pool may call OnMainResourceBundleLoaded inside this call, before
		// refCount is raised.
		if (resourceList[resourceName].refCount == 0)
		{
			ResourceBundlePool.RequestResourceBundle(new string[] { resourceName }, OnMainResourceBundleLoaded);
		}
		resourceList[resourceName].refCount += 1;

        // If the resource is already loaded, or was loaded synchronously just above, the callback
        // fires here before RequestResource returns.
        CheckForCallback();
        return  resourceList[resourceName];//返回当前新创建的对象

	}

	/// <summary>
	/// 释放资源
	/// 这里不移除，当计数为0的情况下才移除，
	/// 并通知它的bundle释放计数
	/// </summary>
	/// <param name="resourceName">Resource name.</param>
    public static void ReleaseResource(string resourceName)
    {
        if (resourceList.ContainsKey(resourceName))
        {
            Resource resource = resourceList[resourceName];
            //资源未Load完毕调用释放资源，则先不释放，在加载完成后再释放
            if (!resource.asyncLoadCompleted)
            {
                // beDelete is set without lowering refCount, so several early releases collapse
                // into the single ReleaseResource call made from OnMainResourceBundleLoaded.
                resource.beDelete = true;
                return;
            }



            resource.refCount -= 1;



            //移除所有依赖项
            List<string> bundleNames = new List<string>();
            // The list holds the main bundle plus any dependencies, so one ReleaseResourceBundle
            // call drops a reference on each of them.
            bundleNames.Add(resource.mainBundleName);
            if (resource.depBundleNames != null)
            {
                bundleNames.AddRange(resource.depBundleNames);
            }

            //移除引用为0的资源
            if (resource.refCount == 0)
            {
                // At zero the entry leaves the table, so a later RequestResource for the same name
                // builds a fresh Resource and requests the bundle again.
                resourceList.Remove(resourceName);
                removeList.Add(resourceName);

                //释放手工加入的这些资源

                if (resource.mamualAssets != null)
                {
                    // Textures built at run time in ExtractImageAsync are listed in mamualAssets.
                    // They are not objects of the bundle, so they are destroyed here explicitly.
                    foreach (Object obj in resource.mamualAssets)
                    {
                        Object.Destroy(obj);
                    }
                }

                ResourceBundlePool.ReleaseResourceBundle(bundleNames.ToArray());

            }


        }

    }

    /// <summary>
    /// 释放引用，不做移除
    /// </summary>
    /// <param name="resourceName">Resource name.</param>
    public static void ReleaseImagefalse(string resourceName)
    {
        if(!resourceList.ContainsKey(resourceName))
        {
            //部分界面由于存在碰撞盒active(false),导致类似名片关闭界面失败。一般这种情况导致资源不会释放
            return;
        }

        Resource resource = resourceList[resourceName];

        //资源未Load完毕调用释放资源，则先不释放，在加载完成后再释放
        if (!resource.asyncLoadCompleted)
        {
            resource.beDelete = true;
            return;
        }
        resource.refCount -= 1;

        if (resource.refCount != 0)
        {
            return;
        }

        // Unlike ReleaseResource, this path leaves mamualAssets alone. It passes only the main
        // bundle to ResourceBundlePool.ReleaseImagefalse, which lowers the bundle count without
        // unloading it.
        resourceList.Remove(resourceName);
        removeList.Add(resourceName);

        ResourceBundlePool.ReleaseImagefalse(resource.mainBundleName);

   
    }

    //主资源bundle加载完成
    public static void OnMainResourceBundleLoaded(List<ResourceBundle> list)
	{
		if (list == null || list.Count == 0)
		{
			Debug.LogError(" fetal error!!!!!!!!! OnMainResourceBundleLoaded  list is null or count is 0");
			return;
		}
		// list[0] is the main bundle because RequestResource passes a one-element name array and
		// the bundle pool builds the list in request order.
		ResourceBundle mainResourceBundle = list[0];

        if (!resourceList.ContainsKey(mainResourceBundle.fileName))
        {
            Debug.LogError(" fetal error 201405281539 OnMainResourceBundleLoaded  mainResourceBundle.fileName:" + mainResourceBundle.fileName + " removeList.Contains(mainResourceBundle.fileName):"+ removeList.Contains(mainResourceBundle.fileName));
			return;
		}

		Resource resource = resourceList[mainResourceBundle.fileName];
		// asyncLoadStarted lets only the first delivery for an entry run the extraction; any
		// repeat delivery is ignored.
		if (!resource.asyncLoadStarted)
		{
			resource.asyncLoadStarted = true;
			if (mainResourceBundle.haveError)
			{
				//加载资源失败
				resource.Prefab = null;
				// Marking the entry complete with haveError lets CheckForCallback route the
				// waiting requests to their error callbacks.
				resource.asyncLoadCompleted = true;
				resource.haveError = true;
			}
			else
			{
				//资源加载完成后的操作
				if (resource.beDelete)
				{
					//资源未加载完却被设置为需要删减
                    resource.asyncLoadCompleted = true;
                    // asyncLoadCompleted is set before ReleaseResource is called so the release is
                    // not deferred again. Example: one request followed by one early release takes
                    // refCount from 1 to 0, and the entry and bundle are released. The pending
                    // request is then dropped without a callback. With two requests, refCount goes
                    // from 2 to 1 and extraction continues.
                    resource.beDelete = false;
                    ReleaseResource(resource.mainBundleName);
                    if (!resourceList.ContainsKey(resource.mainBundleName))
                    {
                        requestList.RemoveAll(r => r.requestMainFile == resource.mainBundleName);
                        return;
                    }
				}


                //以下为资源类型划分;
                string resourcetype = resource.ResType;
                // Each extractor reads the entry by the bundle's fileName, and CheckForCallback
                // waits until an extractor sets asyncLoadCompleted. GAMEOBJECT_ALONE reuses the
                // effect extractor.
                switch(resourcetype)
                {
                    case "GAMEOBJECT_ALONE_IMAGE":
                        ExtractImageAsync(mainResourceBundle);
                        break;
                    case "OBJECT_AUDIO":
                        ExtractAudioAsync(mainResourceBundle);
                        break;
                    case "GAMEOBJECT_EFFECT":
                        ExtractEffectAsync(mainResourceBundle);
                        break;
                    case "GAMEOBJECT_SCENE":
                        ExtractScene(mainResourceBundle);
                        break;
                    case "GAMEOBJECT_CHARACTER":
                        ExtractCharacterAsync(mainResourceBundle);
                        break;
                    case "GAMEOBJECT_UIWINDOW":
                        ExtractUIWindowAsync(mainResourceBundle);
                        break;
                    case "AnimatorCtrl":
                        ExtractAnimatorCtrl(mainResourceBundle);
                        break;
                    case "GAMEOBJECT_ALONE":
                        ExtractEffectAsync(mainResourceBundle);
                        break;
                    default:
                        Debug.LogError(" 201406121535 resource.ResType:" + resource.ResType);
                        break;
                }
			}
		}

	}


    //资源类型分割处理1
	static void ExtractImageAsync(ResourceBundle resourceBundle)
	{

        Resource resource = resourceList[resourceBundle.fileName];

        AssetBundle assetBundle = resourceBundle.assetBundle;
        // The direct cast throws if the main asset is not a GameObject. The prefab root's
        // AloneImageHolder describes the stored image.
        resource.Prefab = (GameObject)assetBundle.mainAsset;
        AloneImageHolder holder = resource.Prefab.GetComponent<AloneImageHolder>();
        if (holder.SaveToBytes)
        {
            // Texture2D.LoadImage decodes the stored PNG or JPG bytes and resizes the texture to
            // fit the image, so the width and height given here only size the first allocation.
            Texture2D tt = new Texture2D(holder.Desc_ImageWidth, holder.Desc_ImageHeight);
            tt.name = holder.Desc_ImageName;
            tt.LoadImage(holder.ImageData);
            holder.Texture = tt;
            // The texture is recorded in mamualAssets so that ReleaseResource destroys it when
            // refCount reaches zero.
            if (resource.mamualAssets == null)
                resource.mamualAssets = new List<Object>();
            resource.mamualAssets.Add(tt);
        }
        resource.asyncLoadCompleted = true;

	}

    //资源类型分割处理2
    static void ExtractAudioAsync(ResourceBundle   resourceBundle)
    {
        Resource resource = resourceList[resourceBundle.fileName];

        AssetBundle assetBundle = resourceBundle.assetBundle;
        resource.Prefab = (GameObject)assetBundle.mainAsset;
        // The prefab is renamed to the bundle name, the same key the pool uses.
        resource.Prefab.name = resource.mainBundleName;
        resource.asyncLoadCompleted = true;
      
    }

    //资源类型分割处理3
    static void ExtractEffectAsync(ResourceBundle resourceBundle)
    {

        Resource resource = resourceList[resourceBundle.fileName];

        AssetBundle assetBundle = resourceBundle.assetBundle;
        // If the cast fails, the error is only logged and Prefab keeps its earlier value.
        try
        {
            resource.Prefab = (GameObject)assetBundle.mainAsset;
        }
        catch (System.Exception ex)
        {
            Debug.LogError("resourceBundle.fileName:" + resourceBundle.fileName + "   msg:" + ex.Message);
        }

        // In the Windows editor, the Renderer returned by FindScriptSelf_Children gets its shader
        // replaced by whatever Shader.Find returns for the same name.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            Renderer mr = resource.Prefab.FindScriptSelf_Children<Renderer>();
            if (mr != null)
            {
                mr.sharedMaterial.shader = Shader.Find(mr.sharedMaterial.shader.name);
            }
        }
       
        resource.asyncLoadCompleted = true;
    }

    //资源类型分割处理4
    static void ExtractScene(ResourceBundle resourceBundle)
    {
        Resource resource = resourceList[resourceBundle.fileName];

        AssetBundle assetBundle = resourceBundle.assetBundle;
        // as returns null instead of throwing when the main asset is not a GameObject. Prefab then
        // stays null while the load still counts as completed.
        GameObject temp = assetBundle.mainAsset as GameObject;
        resource.Prefab = temp;
        resource.asyncLoadCompleted = true;
    }

    //资源类型分割处理5
    static void ExtractCharacterAsync(ResourceBundle resourceBundle)
    {
    }

    //资源类型分割处理6
    static void ExtractUIWindowAsync(ResourceBundle resourceBundle)
    {
        Resource resource = resourceList[resourceBundle.fileName];
        AssetBundle assetBundle = resourceBundle.assetBundle; 
        

        ResourceHelper.FindFont(assetBundle.mainAsset as GameObject);

        SingletonBehaviour<AssetBundleRTTManager>.Singleton.SetRttInfo(assetBundle.mainAsset as GameObject);

		GameObject mainasset = assetBundle.mainAsset as GameObject;

        //默认旗下的贴图不检测是否为空。
        ResourceHelper.FindEffectTexture(mainasset, false);

        //fixup the bundle create sprite or font lost drama;
        GameObject newobject = mainasset; 

        if( newobject == null)
        {
            Debug.LogError(string.Concat("Fetal Error Must Deal :",resourceBundle.fileName));
            return ;
        }
        // Each UGUIHolder entry pairs an Image with an atlas name and a sprite name. Only Images
        // whose sprite is missing are refilled through UIAtlasManager, with the atlas name
        // lowercased.
        UGUIHolder uholder = newobject.getComponent<UGUIHolder>();
        if(uholder!=null){
            foreach(var ui in uholder.ulist)
            {
                if(ui.img.sprite == null){

                    SingletonBehaviour<UIAtlasManager>.Singleton.SetSprite(ui.img, ui.img_name.ToLower(), ui.sprite_name, true);
                }
            }
        }else{

            Debug.LogError("<color=white>window root node not find script UGUIHolder</color>:"+newobject.name);
        }
       
        // Prefab is assigned and the load counts as completed even when UGUIHolder is missing;
        // that case is only logged.
        resource.Prefab = newobject;
     
        resource.asyncLoadCompleted = true;
    }

    static void ExtractAnimatorCtrl(ResourceBundle resourceBundle)
    {
    }

	//we use myfont to save performace cache font texture;
    static GameObject FindFont(GameObject mainasset)
    {
        // The font is loaded from Resources once and kept in the static myfont. Every later call
        // reuses it for all Text components under mainasset.
        if (myfont == null)
        {
            myfont = (Resources.Load("ARIALN", typeof(Font)) as Font);
        }

        List<Text> uiTextList = ToolsEx.FindScriptInChilds<Text>(mainasset);


        for (int p = 0; p < uiTextList.Count; ++p)
        {
            uiTextList[p].font = myfont;
        }
        return mainasset;
    }

    static bool FixedUpdateEx()
	{
		// Completions that happen outside RequestResource, such as a bundle arriving on a later
		// frame, are delivered by this per-frame check.
		CheckForCallback();

		//所有任务均已执行完成，果断停止update
		if (requestList.Count == 0)
		{
			return true;
		}
		return false;
	}

	public static void CheckForCallback()
	{

		// Walking backwards lets RemoveAt drop the current request without shifting entries not
		// yet visited. Requests added by a callback go to the end and wait for the next pass.
		for (int i = requestList.Count - 1; i >= 0; i--)
		{
			ResourceRequest resourceRequest = requestList[i];
			if (resourceList.ContainsKey(resourceRequest.requestMainFile))
			{
				Resource resource = resourceList[resourceRequest.requestMainFile];
				if (!resource.asyncLoadCompleted)
				{
					continue;
				}
				// The request is removed before its callback runs, so the callback never sees it
				// still pending.
				requestList.RemoveAt(i);

                // Ticks are 100-nanosecond units measured from starttime. RequestResource resets
                // starttime on each request, so a cached resource requested again reports a
                // near-zero time.
                AssetLoadPerf.AddPerfItem("res_" + resource.Name, (System.DateTime.Now.Ticks - resource.starttime));

                if (resource.haveError)
				{

                    //图片items列表异步载入错误外抛，由外界自行处理
                    if (resourceRequest.loadErrorCallback !=null)
                    {
                        resourceRequest.loadErrorCallback(resource);
                    }

				}	
			    else
			    {
                    if (resourceRequest.loadedCallback != null)
                    {
                        resourceRequest.loadedCallback(resource);
                    }
                }
			}
		}
	}

    public static void FindInEditor(GameObject tgo)
    {
        // This runs only in the Windows or macOS editor. Every shared material on child Renderers,
        // and every RawImage material, gets the shader Shader.Find returns under the same name.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            
             if(tgo == null){
                return;
            }

            //查找材质
            if (true)
            {
                        foreach (var tt in tgo.FindScriptInChilds<Renderer>())
                        {
                            if (tt == null)
                                continue;

                            foreach (var matttt in tt.sharedMaterials)
                            {
                                matttt.shader = (Shader.Find("" + matttt.shader.name));
                            }
                        }

                        foreach (var tt in tgo.FindScriptInChilds<RawImage>())
                        {
                            if (tt == null)
                                continue;

                            if (tt.material != null)
                            {
                                tt.material.shader = (Shader.Find("" + tt.material.shader.name));
                            }
                        }
            }
        }

    }
   
}
