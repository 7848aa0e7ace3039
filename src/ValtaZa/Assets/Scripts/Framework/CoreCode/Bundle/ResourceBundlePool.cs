/*
 * Keeps AssetBundles reference-counted by bundle name, between ResourcePool above and
 * ResourceFilePool below. RequestResourceBundle queues a request, creates entries for unseen
 * names, and raises refer_num for each name. It asks the file pool only for names that had no
 * entry. OnResourceFilesLoaded turns the returned bytes into AssetBundles: synchronously for
 * "wnd_" files when OpenWndSyncLoad is set, otherwise through LoadFromMemoryAsync, which
 * CheckForProgress polls. CheckForCallback answers queued requests strictly in arrival order, so
 * an unfinished request holds back every request behind it. A release lowers refer_num; once a
 * loaded bundle reaches zero it is unloaded and its name is passed down to the file pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ResourceBundlePool
{
    /// <summary>
    /// An entry lives from its first request until ReleaseResourceBundle unloads it. While it
    /// exists, further requests share it and do not fetch the file again.
    /// </summary>
    static Dictionary<string, ResourceBundle> bundleList = new Dictionary<string, ResourceBundle>();
    static Queue<ResourceBundleRequest> requestQueue = new Queue<ResourceBundleRequest>();
    static System.Object obj = new System.Object();   //单线程锁
    static List<string> removeList = new List<string>();

    public static void RequestResourceBundle(string[] bundleNames, System.Action<List<ResourceBundle>> onLoaded)
    {
        if (requestQueue.Count == 0)
        {
            //启动update
            FastFrameManager.Add(FixedUpdate);
        }

        ResourceBundleRequest request = new ResourceBundleRequest();
        request.requestBundleNames = bundleNames;
        request.loadedCallback = onLoaded;
        request.starttime = System.DateTime.Now.Ticks;
        request.usetime = 0;
        requestQueue.Enqueue(request);

        // Example: for {"a","a"} with no entry yet, the first "a" creates the entry and the second
        // removes one copy from needLoadBundles. The file is therefore requested once, while
        // refer_num ends at 2.
        List<string> needLoadBundles = new List<string>(bundleNames);   //记录需要Load的资源文件列表以便去除重复的
        foreach (string bundleName in bundleNames)
        {
            if (!bundleList.ContainsKey(bundleName))
            {
                ResourceBundle newResourceBundle = new ResourceBundle();
                newResourceBundle.fileName = bundleName;
                newResourceBundle.refer_num = 0;
                newResourceBundle.assetBundle = null;
                bundleList.Add(bundleName, newResourceBundle);
            }
            else
            {
                needLoadBundles.Remove(bundleName);
            }
            bundleList[bundleName].refer_num += 1;
        }

        //请求资源文件
        if (needLoadBundles.Count != 0)
        {
            // Only names that had no entry are fetched, so each bundle entry holds a single
            // reference on its file.
            ResourceFilePool.RequestResourceFile(needLoadBundles.ToArray(), OnResourceFilesLoaded);
        }

        //啟動運行
        FixedUpdate();

    }

    //释放引用
    public static void ReleaseImagefalse(string bundleName)
    {
        if (!bundleList.ContainsKey(bundleName))
        {
            // ui界面由于存在部分碰撞盒setactive(false)时无法进行close
            return;
        }
        ResourceBundle resourceBundle = bundleList[bundleName];
        // The count is lowered here, but the AssetBundle is not unloaded and the entry is not
        // removed; at zero only a log line is written. The file reference is dropped only when the
        // bundle has finished loading.
        resourceBundle.refer_num -= 1;

        if (resourceBundle.assetBundle == null)
        {
            return;
        }
        if (resourceBundle.refer_num <= 0 && resourceBundle.assetBundle != null)
        {
            Debug.LogError(".201405281506 .assetBundle.Unload(false)  bundleName:" + bundleName);
        }

        //继续释放ResourceFile
        ResourceFilePool.ReleaseResourceFile(new string[] { bundleName });
    }

    //释放引用
    public static void ReleaseResourceBundle(string[] bundleNames)
    {
        // Only bundles that are actually unloaded are collected, so the file pool loses one
        // reference per removed bundle.
        List<string> releasedFiles = new List<string>();
        foreach (string bundleName in bundleNames)
        {
            if (!bundleList.ContainsKey(bundleName))
            {
                continue;
            }
            ResourceBundle resourceBundle = bundleList[bundleName];
            resourceBundle.refer_num -= 1;

            if (resourceBundle.assetBundle == null)
            {
                Debug.LogError(".201405281506 .fetal error  bundleName:" + bundleName);
            }
            //当不再有引用才释放，当前loading未结束不能释放
            if (resourceBundle.refer_num <= 0 && resourceBundle.assetBundle != null)
            {
                // Unload(true) also destroys objects already loaded from the bundle, such as a
                // Resource's Prefab. A bundle that is still loading (assetBundle null) keeps its
                // entry and its lowered count, even at zero.
                resourceBundle.assetBundle.Unload(true);
                resourceBundle.assetBundle = null;
                bundleList.Remove(bundleName);
                removeList.Add(bundleName);
                releasedFiles.Add(bundleName);
            }
        }

        //继续释放ResourceFile
        ResourceFilePool.ReleaseResourceFile(releasedFiles.ToArray());

    }

    static void OnResourceFilesLoaded(List<ResourceFile> loadedFiles)
    {
        //启动LoadAssetBundle
        foreach (ResourceFile resourceFile in loadedFiles)
        {
            ResourceBundle resourceBundle = bundleList[resourceFile.fileName];
            // asyncLoadStarted makes the bytes become an AssetBundle only once per entry.
            if (resourceBundle.asyncLoadStarted)
            {

                continue;
            }
            resourceBundle.asyncLoadStarted = true;
            // A failed file marks the bundle complete with haveError, so the waiting request is
            // still answered and ResourcePool records the error.
            if (resourceFile.error)
            {
                resourceBundle.asyncLoadCompleted = true;
                resourceBundle.haveError = true;

                continue;
            }
            try
            {
                //有些时候打包完成后打开ui无任何动画，启动log报详细错误assetbundle 错误，现暂时用以下方法解决。
                if (ResourceFilePool.OpenWndSyncLoad && resourceFile.fileName.StartsWith("wnd_"))
                {
                    // The synchronous path completes the bundle at once, so CheckForCallback can
                    // answer it in the same call.
                    resourceBundle.assetBundle = AssetBundle.LoadFromMemory(resourceFile.data);
                    resourceBundle.asyncLoadCompleted = true;
                }
                else
                {
                    // The async request is left for CheckForProgress to poll; asyncLoadCompleted
                    // stays false until it finishes.
                    resourceBundle.createRequest = AssetBundle.LoadFromMemoryAsync(resourceFile.data);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.Message + ".=======================.ResourceBundlePool fileName:" + resourceBundle.fileName);
            }

            resourceBundle.asyncLoadStarted = true;
            resourceBundle.haveError = false;
        }
    }

    static bool FixedUpdate()
    {
        // Progress is checked before callbacks, so a bundle that finishes this frame is delivered
        // in the same frame.
        CheckForProgress();
        CheckForCallback();

        //所有任务均已执行完成，果断停止update
        if (requestQueue.Count == 0)
        {
            return true;
        }
        return false;
    }

    //第一步 : CreateFromMemory
    //当AssetBundle解压完成后才是百分百开始计算下载资源的进度
    static void CheckForProgress()
    {
        List<ResourceBundle> resourceBundleList = new List<ResourceBundle>();
        foreach (string fileName in bundleList.Keys)
        {
            resourceBundleList.Add(bundleList[fileName]);
        }

        // Only bundles that have started and not yet finished are polled.
        resourceBundleList = resourceBundleList.FindAll(item => item.asyncLoadStarted && !item.asyncLoadCompleted);

        resourceBundleList.ForEach(resouceBundle =>
        {
            //AssetBundle加载进度	
            if (resouceBundle.createRequest != null)
            {
                AssetBundleCreateRequest assetBundleCreateRequest = resouceBundle.createRequest;

                resouceBundle.asyncLoadCompleted = assetBundleCreateRequest.isDone;
                if (assetBundleCreateRequest.isDone)
                {
                    resouceBundle.assetBundle = assetBundleCreateRequest.assetBundle;
                    resouceBundle.createRequest = null;
                    resouceBundle.asyncLoadCompleted = true;
                    // A finished request with a null assetBundle means the bytes could not be
                    // turned into a bundle, and this is recorded as haveError.
                    if (resouceBundle.assetBundle == null)
                    {
                        resouceBundle.haveError = true;
                    }
                }
            }
        });
    }

    //第二步 : LoadAsset
    static void CheckForCallback()
    {
        while (requestQueue.Count > 0)
        {
            // Only the head of the queue is examined. The first bundle name is the main bundle,
            // and the list passed on keeps the request's order.
            ResourceBundleRequest resourceBundleRequest = requestQueue.Peek();
            string[] requestBundleNames = resourceBundleRequest.requestBundleNames;

            bool completed = true;

            //第一个为主bundle
            for (int i = 0; i < requestBundleNames.Length; i++)
            {
                string bundleName = requestBundleNames[i];
                if (!bundleList.ContainsKey(bundleName))
                {
                   // A name with no entry counts as unfinished, so the head request and every
                   // request behind it stay queued.
                   Debug.LogError("fetal error!!!  resourcebundlepool.CheckForCallback  bundleName:" + bundleName +" removeList.Contains(bundleName):"+ removeList.Contains(bundleName));
                    completed = false;
                }
                else
                {
                    completed = completed && bundleList[bundleName].asyncLoadCompleted;
                }
            }

            if (!completed)
            {
                break;
            }

            {
                // des prefixes each name with '|' to build the timing key. For example, {"a","b"}
                // gives "bundle_|a|b".
                string des = string.Empty;
                for (int i = 0; i < resourceBundleRequest.requestBundleNames.Length; i++)
                {
                    des += "|" + resourceBundleRequest.requestBundleNames[i];
                }
              
                //完成本次请求
                List<ResourceBundle> list = new List<ResourceBundle>();

                foreach (string requestBundleName in requestBundleNames)
                {
                    if (!bundleList.ContainsKey(requestBundleName))
                    {
                        Debug.LogError("  fetal error  in resourcebundlepool  add by abc 201405231023 ");
                    }
                    else
                    {
                        list.Add(bundleList[requestBundleName]);
                    }
                }
                // The request is dequeued before its callback. A callback that issues a new bundle
                // request runs this loop again through FixedUpdate, and it will not find the
                // finished request at the head.
                requestQueue.Dequeue();

               
                if (resourceBundleRequest.loadedCallback != null)
                {
                    // Timing is recorded only for requests that have a callback.
                    AssetLoadPerf.AddPerfItem("bundle_" + des, (System.DateTime.Now.Ticks - resourceBundleRequest.starttime));
                    resourceBundleRequest.loadedCallback(list);
                }
            }
        }
    }


}
