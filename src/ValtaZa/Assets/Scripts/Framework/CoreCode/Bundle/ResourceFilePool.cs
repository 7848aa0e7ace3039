/*
 * Keeps raw file bytes reference-counted by file name and feeds them to ResourceBundlePool.
 * RequestResourceFile queues a request and creates an entry for each unseen name. With
 * OpenWndSyncLoad set, "wnd_" files are read at once through IOLoader; the rest are started by
 * CheckForStartLoad through WWWLoader.LoadNoFrame. When a load finishes, it stores the bytes (or
 * null on failure) and calls CheckForCallback directly. CheckForCallback answers requests in
 * arrival order once all their files are done, flagging files without data as errors.
 * ReleaseResourceFile lowers the count and forgets the entry and its bytes at zero.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 资源文件池
/// 过程：请求多个文件，将其放在FileRequestQueue中，第一个一定为主文件
/// 遍历FileRequestQueue中请求，
/// 将此请求包含的文件放到Queue中，
/// 若已经在Queue中，则两个请求共享拥有该文件
/// 遍历fileRequestQueue
/// </summary>
public class ResourceFilePool{
    /// <summary>
    /// ResourceBundlePool also reads this flag and then builds "wnd_" bundles synchronously. With
    /// it set, a "wnd_" request can pass through all three pools before
    /// ResourcePool.RequestResource returns.
    /// </summary>
    public static bool OpenWndSyncLoad = true;

    static int MaxIOCount = 50;
    static int CurrentIOCount = 0;
    /// <summary>
    /// Entries persist across requests until their refrenceCount returns to zero.
    /// </summary>
    static Dictionary<string, ResourceFile> resourceFileList = new Dictionary<string, ResourceFile>();
    static Queue<ResourceFileRequest> requestQueue = new Queue<ResourceFileRequest>();
   
    /// <summary>
    /// 请求资源文件列表
    /// </summary>
    /// <param name="fileNames"> 资源文件列表，启动路径无关 </param>
    /// <param name="onLoaded"> 加载完成后的回调函数，参数是资源文件列表 </param>
    public static void RequestResourceFile(string[] fileNames, System.Action<List<ResourceFile>> onLoaded)
    {
        if (requestQueue.Count == 0)
        {
            //启动update
            FastFrameManager.Add(FixedUpdate);
        }
    
        //生产请求，并添加到请求队列
        ResourceFileRequest request = new ResourceFileRequest();
        request.requestFiles = fileNames;
        request.loadedCallback = onLoaded;     
        requestQueue.Enqueue(request);

        //检查assetbundle是否已经在加载列表里，
        //若不存在则创建
        //若存在则继续其ResourceFile的reference
        foreach (string fileName in fileNames)
        {
            if (!resourceFileList.ContainsKey(fileName))
            {
                ResourceFile newResourceFile = new ResourceFile();
                newResourceFile.fileName = fileName;
                newResourceFile.data = null;
                newResourceFile.refrenceCount = 0;
                newResourceFile.downloader = null;
                newResourceFile.starttime = System.DateTime.Now.Ticks;
                newResourceFile.usetime = 0;                

                if (ResourceFilePool.OpenWndSyncLoad)
                {
                    if (fileName.StartsWith("wnd_"))
                    {
                        newResourceFile.data = IOLoader.Instance.LoadSync(fileName);
                        newResourceFile.asyncLoadCompeted = true;
                    }
                }
                resourceFileList.Add(fileName, newResourceFile);
            }
            
            // The count rises once per occurrence in fileNames, so a name listed twice needs two
            // releases.
            resourceFileList[fileName].refrenceCount += 1;
       
        }

        //啟動運行
        FixedUpdate();
    }
    //当资源不再被需要的时候调用
    //释放引用
    public static void ReleaseResourceFile(string[] fileNames)
    {
        foreach(string fileName in fileNames)
        {
            if (!resourceFileList.ContainsKey(fileName))
            {
                continue;
            }
            ResourceFile resourceFile = resourceFileList[fileName];
            resourceFile.refrenceCount -= 1;
            // At zero the bytes and the entry are dropped. A later request for the name creates a
            // new entry and loads the file again.
            if (resourceFile.refrenceCount == 0)
            {
                resourceFile.data = null;
                resourceFileList.Remove(fileName);
            }
        }
    }

    static bool FixedUpdate()
    {
        CheckForStartLoad();
        CheckForProgress();
        CheckForCallback();

        //所有任务均已执行完成，果断停止update
        if (requestQueue.Count == 0)
        {
            return true;
        }
        return false;
    }

    //第一步 : 开始下载

    static void CheckForStartLoad()
    {
        List<ResourceFile> resourceFiles = new List<ResourceFile>();
        foreach (string fileName in resourceFileList.Keys)
        {
            resourceFiles.Add(resourceFileList[fileName]);
        }

        // Picks files that are not yet done and have no WWW downloader; the sort then orders them
        // by id.
        resourceFiles = resourceFiles.FindAll(item => !item.asyncLoadCompeted && item.downloader == null);

        //可能有明确的加载优先级
        resourceFiles.Sort((ResourceFile x, ResourceFile y) => { return x.id - y.id; });
        int index = 0;
        for (; index < resourceFiles.Count; index++)
        {
            if (CurrentIOCount >= MaxIOCount)
            {
                break;
            }
            ResourceFile resourceFile = resourceFiles[index];
            // The LoadNoFrame path never sets downloader. isstart is what stops a file from being
            // started again on every frame while it loads.
            if(resourceFile.isstart)
            {
                continue;
            }
            resourceFile.isstart = true;
            string filename = resourceFile.fileName;
           
            // resourceFile is declared inside the loop, so each closure captures its own file.
            // Both handlers mark the file done and run CheckForCallback at once instead of waiting
            // for the next frame. The second handler leaves data null.
            WWWLoader.LoadNoFrame(filename, new System.Action<WWW>((www) =>
            {
                resourceFile.asyncLoadCompeted = true;
                resourceFile.usetime = (System.DateTime.Now.Ticks - resourceFile.starttime);
                // Bytes are kept only when the download reports full progress and no error.
                // Otherwise data is null, and CheckForCallback later flags the file as an error.
                if (www.progress == 1 && string.IsNullOrEmpty(www.error))
                {                   
                    resourceFile.data = www.bytes;
                }
                else
                {
                    resourceFile.data = null;
                    Debug.LogError("读取资源文件" + resourceFile.fileName + "失败! 请检查文件是否存在 or:" + www.error);
                }
                resourceFile.downloader = null;
                //清除www
                www.Dispose();
                CheckForCallback();
            }), new System.Action<WWW>((www) =>
            {
                resourceFile.asyncLoadCompeted = true;
                resourceFile.data = null;
                resourceFile.downloader = null;
          
                //清除www
                www.Dispose();
                CheckForCallback();
            }));  
        }
    }

    //第二步 : 下载进度
    //此时若有例外，需要从请求流程上堵死该请求
    static void CheckForProgress()
    {
        List<ResourceFile> resourceFiles = new List<ResourceFile>();
        foreach (string fileName in resourceFileList.Keys)
        {
            resourceFiles.Add(resourceFileList[fileName]);
        }

        // Only files holding a WWW downloader are polled here. When one is done, its timing and
        // its bytes or error are recorded, and the WWW is disposed.
        resourceFiles = resourceFiles.FindAll(item => item.downloader != null);

        foreach (ResourceFile resourceFile in resourceFiles)
        {
            WWW downloader = resourceFile.downloader;
            if (
				downloader.isDone
			){
                resourceFile.asyncLoadCompeted = true;
                resourceFile.usetime = (System.DateTime.Now.Ticks - resourceFile.starttime);
                AssetLoadPerf.AddPerfItem("file_" + resourceFile.fileName, resourceFile.usetime);
                if (downloader.progress == 1 && string.IsNullOrEmpty(downloader.error)){
                    resourceFile.data = downloader.bytes;
                } else {
                    resourceFile.data = null;
                    Debug.LogError("读取资源文件" + resourceFile.fileName + "失败! 请检查文件是否存在 or:" + downloader.error);
                }
                resourceFile.downloader = null;

                downloader.Dispose();
            }
        }
    }

    //第三步 : 检查加回调
    static void CheckForCallback()
    {
        while (requestQueue.Count > 0)
        {
            ResourceFileRequest newRequest = requestQueue.Peek();

            string[] requestFiles = newRequest.requestFiles;

            //该请求列表全部完成了才算真的完成
            bool completed = true;
            // The head request completes only when each of its files is done. Otherwise the loop
            // stops, and later requests wait even if they are ready.
            for (int i=0;i< requestFiles.Length;i++){
                string fileName = requestFiles [i];
                
              
                // A name with no entry is logged and skipped rather than counted as unfinished. It
                // is also left out of the list passed to the callback.
                if (!resourceFileList.ContainsKey(fileName))
                {
                    Debug.LogError("ResourceFilePool 201405281710 fileName： "+fileName);
                    continue;
                }
                ResourceFile resourceFile = resourceFileList[fileName];
                if (!resourceFile.asyncLoadCompeted)
                {
                    completed = false;
                    break;
                }
            }

            //都完成了才正式执行请求
            if (completed)
            {
               
                List<ResourceFile> files = new List<ResourceFile>();

                for (int i = 0; i < requestFiles.Length; i++)
                {
                    string fileName = requestFiles[i];
                    if (!resourceFileList.ContainsKey(fileName))
                    {
                        Debug.LogError("ResourceFilePool 201405281711 fileName : "+ fileName);
                        continue;
                    }
                    ResourceFile resourceFile = resourceFileList[fileName];
                    // Null data marks the file as an error, which
                    // ResourceBundlePool.OnResourceFilesLoaded turns into a failed bundle.
                    if (resourceFile.data == null)
                    {
                        resourceFile.error = true;
                    }
                    files.Add(resourceFile);
                }
                // The request is dequeued before its callback. A callback that issues a new file
                // request runs this loop again through FixedUpdate, and it will not find this
                // request at the head.
                requestQueue.Dequeue();

           
                if (newRequest.loadedCallback != null)
                {
                    newRequest.loadedCallback(files);
                }
            }
            else{
                break;
            }
        }
    }
}
