/*
 * Static helpers that open asset bundles by name, synchronously or in a coroutine, and gunzip raw
 * resource bytes. A bundle is looked for first in the downloaded content folder and otherwise in
 * the packaged folder for the platform. The returned bundle belongs to the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;


public class ResourceBundlePoolEVDATO
{
    public delegate void OnABLoadComplete(AssetBundle ab);

    //	store the bundle's assets
    static Dictionary<string, ResourceBundleEVDATO> bundleList = new Dictionary<string, ResourceBundleEVDATO>();
    static Queue<ResourceBundleRequestEVDATO> requestQueue = new Queue<ResourceBundleRequestEVDATO>();
    /// <summary>
    /// The packaged bundle folder is worked out on the first bundle request and reused afterwards.
    /// </summary>
    static string PackageAbPath = null;
    /// <summary>
    /// Number of LoadFromFileAsync calls currently in flight across all coroutines.
    /// </summary>
    static int asyncLoadCount = 0;

    static byte[] buffer = new byte[4096];

    public static byte[] RequestResourceFileImmediate(string filename)
    {
        return IOLoader.Instance.LoadSync(filename);
    }

    public static AssetBundle RequestResourceBundleImmediate(string bundleNames)
    {
        // iOS reads from StreamingAssets, Android from inside the APK's assets folder, and other
        // platforms from a ResEx folder beside the data folder.
        if (PackageAbPath == null)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                PackageAbPath = Application.streamingAssetsPath + "/ResEx/AB_Ios/";
            else if (Application.platform == RuntimePlatform.Android)
                PackageAbPath = Application.dataPath + "!assets/ResEx/AB_Android/";
            else
                PackageAbPath = Application.dataPath + "/../ResEx/AB_Android/";
        }

        AssetBundle ab = null;
        string res = ResourcePath.DLCUri + "/" + bundleNames;
        // A downloaded copy of the bundle takes precedence over the packaged one.
        if (!File.Exists(res))
        {
            res = PackageAbPath + bundleNames;
        }

        // Returns null, after logging, when neither path holds a readable bundle.
        ab = AssetBundle.LoadFromFile(res);
        if (ab == null)
        {
            Debug.LogError("LoadFromFile ->. LoadFromMemory======after=============== byte[] assetBundle is null fileName :" + bundleNames);
        }

        return ab;
    }

    public static IEnumerator RequestResourceBundleAsync(string bundleNames, OnABLoadComplete onCmp)
    {
        if (PackageAbPath == null)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                PackageAbPath = Application.streamingAssetsPath + "/ResEx/AB_Ios/";
            else if (Application.platform == RuntimePlatform.Android)
                PackageAbPath = Application.dataPath + "!assets/ResEx/AB_Android/";
            else
                PackageAbPath = Application.dataPath + "/../ResEx/AB_Android/";
        }
        string srcPath = ResourcePath.DLCUri + "/" + bundleNames;
        if (!File.Exists(srcPath))
        {
            srcPath = PackageAbPath + bundleNames;
        }
        // Throttle: while more than 200 async loads are running, the coroutine waits frame by
        // frame before starting its own.
        while (asyncLoadCount > 200)
        {
            yield return null;
        }

        AssetBundleCreateRequest asyncLoad = AssetBundle.LoadFromFileAsync(srcPath);
        asyncLoadCount++;
        yield return asyncLoad;
        asyncLoadCount--;
        // onCmp runs only with a loaded bundle; on failure it is not called at all, so callers get
        // no callback for errors.
        if (null != asyncLoad)
        {
            if (asyncLoad.assetBundle == null)
            {
                Debug.LogError("LoadFromFile ->. LoadFromMemory======after=============== byte[] assetBundle is null fileName :" + bundleNames);
                yield break;
            }
            onCmp(asyncLoad.assetBundle);
        }
    }

    public static byte[] unCompressResData(byte[] filedata)
    {
        using (MemoryStream res_buff_stream = new MemoryStream(filedata))
        using (GZipInputStream gzi_strm = new GZipInputStream(res_buff_stream))
        using (MemoryStream memory_stream = new MemoryStream())
        {
            // Every call reuses the one static 4096-byte buffer, so calls must not run at the same
            // time on different threads.
            StreamUtils.Copy(gzi_strm, memory_stream, buffer);
            return memory_stream.ToArray();
        }
    }
}
