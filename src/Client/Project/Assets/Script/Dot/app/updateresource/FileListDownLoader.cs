/*
 * Fetches FileList.json for one version from the resource server and hands the parsed list to
 * FileEntryDownLoader. Each failure, whether the request fails, tryAll returns true or the body is
 * not a usable list, leads back to downLoadFileList with the stored mVersion, directly or from a
 * popup button, so the fetch repeats until it succeeds. FileListDownLoaderNew starts it with
 * ServerList.ResourceVersion.
 */
using UnityEngine;

/// <summary>下载一个资源版本的文件列表 (&lt;ResourceUrl&gt;&lt;版本&gt;/FileList.json), 再交给 FileEntryDownLoader 下载有变化的文件</summary>
public class FileListDownLoader : SingletonTemplate<FileListDownLoader>
{
    private float mTimeout = 5.0f;
    private VersionInfo mVersion;

    public void downLoadFileList(VersionInfo version)
    {
        mVersion = version;
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (ServerUrlEntry.tryAll(list.ResourceServer))
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10158),
                PopupType.SingleBtn, null, retry);
            return;
        }
        string url = list.getResourceUrl() + version.Version + "/" + FileListConfig.FileName;
        Logger.dbg("文件列表Url:" + url);
        SingletonTemplate<WWWLoaderURL>.Singleton.addRequest(url, mTimeout, onFileListFinish, retry, retry, "_Update");
    }

    private void retry()
    {
        downLoadFileList(mVersion);
    }

    private void onFileListFinish(WWW www)
    {
        FileListConfig config = null;
        try
        {
            config = JsonUtility.FromJson<FileListConfig>(WWWLoaderURL.getWWWString(www));
        }
        catch (System.Exception e)
        {
            Logger.err("文件列表损坏: " + e.Message);
        }
        // A parse exception leaves config null; a list without Files counts as broken too.
        if (config == null || config.Files == null)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10159),
                PopupType.SingleBtn, null, retry);
            return;
        }
        ServerUrlEntry.resetAll(SingletonEx<CommonCtr>.instance.Model.getServerList().ResourceServer);
        // The JSON's own versions are replaced: from is the local ResVer and to the requested
        // version, which finish later saves as ResVer.
        config.fromVersion = GameConfig.VersionConfig.ResVer;
        config.toVersion = mVersion.Version;
        SingletonTemplate<FileEntryDownLoader>.Singleton.download(config);
    }
}

/// <summary>直接下载服务器列表给出的资源版本 (ServerList.ResourceVersion) 的文件列表</summary>
public class FileListDownLoaderNew : SingletonTemplate<FileListDownLoaderNew>
{
    public void startDownloadFileList()
    {
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        SingletonTemplate<FileListDownLoader>.Singleton.downLoadFileList(new VersionInfo(list.ResourceVersion));
    }
}
