/*
 * Brings the files of a target version onto disk one at a time. download queues each entry whose
 * local copy is absent or differs by MD5 and sends the byte total; downloadNext requests the head
 * of the queue from the resource server; onFileFinish checks, writes and dequeues it and sends
 * progress; finish stores the file list and ResVer once the queue is empty. A file leaves the
 * queue only after it is written, so each failure requests the same file again.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// 逐个下载文件列表中与本地不同的文件到 ResourcePath.DLCUri; 事件 101205 = 总字节数, 101204 = 进度 (0~1);
/// 完成后记下本地文件列表与资源版本, 派发 101207 (检查更新结束)
/// </summary>
public class FileEntryDownLoader : SingletonTemplate<FileEntryDownLoader>
{
    private float mTimeout = 20.0f;
    private FileListConfig mTarget;
    private Queue<FileListConfig.FileEntry> mPending = new Queue<FileListConfig.FileEntry>();
    private int mTotalSize;
    private int mLoadedSize;

    public string getResFromVersion()
    {
        return mTarget == null ? string.Empty : mTarget.fromVersion;
    }

    public string getResToVersion()
    {
        return mTarget == null ? string.Empty : mTarget.toVersion;
    }

    public int getTotleSize()
    {
        return mTotalSize;
    }

    public void download(FileListConfig target)
    {
        mTarget = target;
        mPending.Clear();
        mTotalSize = 0;
        mLoadedSize = 0;
        FileListConfig local = FileListConfigLocal.Read();
        foreach (FileListConfig.FileEntry entry in target.Files)
        {
            FileListConfig.FileEntry old = local == null ? null : local.find(entry.Name);
            // Queued when the local list lacks the name, the MD5 differs or the file is gone; with
            // no local list, every entry is queued.
            if (old == null || old.Md5 != entry.Md5 || !File.Exists(localPath(entry)))
            {
                mPending.Enqueue(entry);
                mTotalSize += entry.Size;
            }
        }
        Logger.dbg("资源更新 [" + target.fromVersion + "] -> [" + target.toVersion + "], 文件数 " + mPending.Count + ", 字节 " + mTotalSize);
        GlobalED.Singleton.ED.dispatchEvent(101205, mTotalSize);
        downloadNext();
    }

    private string localPath(FileListConfig.FileEntry entry)
    {
        return ResourcePath.DLCUri + "/" + entry.Name;
    }

    private void downloadNext()
    {
        if (mPending.Count == 0)
        {
            finish();
            return;
        }
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        // If tryAll returns true, a single-button popup is shown and its button calls downloadNext
        // again.
        if (ServerUrlEntry.tryAll(list.ResourceServer))
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10158),
                PopupType.SingleBtn, null, downloadNext);
            return;
        }
        string url = list.getResourceUrl() + mTarget.toVersion + "/" + mPending.Peek().Name;
        // Both failure callbacks are downloadNext, which re-requests the same queue head.
        SingletonTemplate<WWWLoaderURL>.Singleton.addRequest(url, mTimeout, onFileFinish, downloadNext, downloadNext, "_Update");
    }

    private void onFileFinish(WWW www)
    {
        FileListConfig.FileEntry entry = mPending.Peek();
        byte[] bytes = www.bytes;
        // Hex digests compare in lower case; a mismatch skips the write and refetches, and an
        // entry without Md5 is taken unchecked.
        if (!string.IsNullOrEmpty(entry.Md5) && md5(bytes) != entry.Md5.ToLowerInvariant())
        {
            Logger.err("文件校验失败: " + entry.Name);
            downloadNext();
            return;
        }
        string path = localPath(entry);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, bytes);
        mPending.Dequeue();
        ServerUrlEntry.resetAll(SingletonEx<CommonCtr>.instance.Model.getServerList().ResourceServer);
        mLoadedSize += entry.Size;
        // Progress is loaded over total bytes; a total of 0 reports 1, e.g. 300 of 1200 bytes
        // gives 0.25.
        GlobalED.Singleton.ED.dispatchEvent(101204, mTotalSize > 0 ? Mathf.Clamp01((float)mLoadedSize / mTotalSize) : 1f);
        downloadNext();
    }

    private static string md5(byte[] bytes)
    {
        return System.BitConverter.ToString(MD5.HashData(bytes)).Replace("-", string.Empty).ToLowerInvariant();
    }

    private void finish()
    {
        FileListConfigLocal.Write(mTarget);
        GameConfig.VersionConfig.ResVer = mTarget.toVersion;
        GameConfig.VersionConfig.save();
        Logger.dbg("资源更新完成: " + mTarget.toVersion);
        GlobalED.Singleton.ED.dispatchEvent(101207, null);
    }
}
