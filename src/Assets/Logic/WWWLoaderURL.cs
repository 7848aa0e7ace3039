/*
 * Starts URL downloads and polls each one every frame until it resolves to one outcome: success,
 * failure or timeout. Each WWW is registered in WebDownloadUtils when it starts and unregistered
 * when it finishes, so finishDownload() with no arguments can dispose whatever is still
 * outstanding. An empty URL fails at once without creating a request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 网址下载 (服务器列表/版本列表/公告/资源): 每个请求一个 WWW, 每帧检查; 完成回调 onCmp, 出错 onFailed, 超过 timeout 秒 onTimeout
/// </summary>
public class WWWLoaderURL : SingletonTemplate<WWWLoaderURL>
{
    public void addRequest(string url, float timeout, Action<WWW> onCmp, Action onTimeout, Action onFailed, string tag)
    {
        if (string.IsNullOrEmpty(url))
        {
            Logger.err("WWWLoaderURL" + tag + ": 地址为空");
            if (onFailed != null) onFailed();
            return;
        }
        WWW www = new WWW(url);
        WebDownloadUtils.startDownload(www);
        // Time.realtimeSinceStartup is not scaled by Time.timeScale, so the timeout still runs
        // when game time is slowed or paused.
        float start = Time.realtimeSinceStartup;
        FramefuncManager.Add(() =>
        {
            if (!www.isDone)
            {
                if (Time.realtimeSinceStartup - start < timeout)
                {
                    return false;
                }
                Logger.err("WWWLoaderURL" + tag + " 超时: " + url);
                if (onTimeout != null) onTimeout();
                // A timed-out WWW is not unregistered; it stays in WebDownloadUtils until the bulk
                // finishDownload disposes it.
                return true;
            }
            WebDownloadUtils.finishDownload(www);
            // The error is checked only after isDone, so a request that fails in time reports
            // through onFailed, never onTimeout.
            if (!string.IsNullOrEmpty(www.error))
            {
                Logger.err("WWWLoaderURL" + tag + " 失败: " + url + " " + www.error);
                if (onFailed != null) onFailed();
            }
            else if (onCmp != null)
            {
                onCmp(www);
            }
            return true;
        });
    }

    public static string getWWWText(WWW www)
    {
        if (www == null || !string.IsNullOrEmpty(www.error))
        {
            return string.Empty;
        }
        return ToolsExEVDATO.wwwBytesToString(www.bytes);
    }

    public static string getWWWString(WWW www)
    {
        return getWWWText(www);
    }
}

/// <summary>进行中的网址下载; 超时的下载由回调方 finishDownload() 放弃</summary>
public static class WebDownloadUtils
{
    private static readonly List<WWW> mDownloading = new List<WWW>();

    public static void startDownload(WWW www)
    {
        mDownloading.Add(www);
    }

    public static void finishDownload(WWW www)
    {
        mDownloading.Remove(www);
    }

    /// <summary>放弃所有未完成的下载</summary>
    public static void finishDownload()
    {
        foreach (WWW www in mDownloading)
        {
            www.Dispose();
        }
        mDownloading.Clear();
    }
}
