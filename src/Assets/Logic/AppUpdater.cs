/*
 * Decides at startup whether the installed app is out of date. If the server AppVersion is newer
 * than the local one, a single-button prompt appears whose button opens an update address and
 * quits; otherwise control passes to the resource version check. ClearFolder empties a directory
 * by deleting its files and then its whole subdirectories, and it does nothing if the directory is
 * absent.
 */
using System.IO;
using UnityEngine;

/// <summary>
/// 服务器列表到手后检查应用版本: 服务器的 AppVersion 比本地新时提示去下载新包 (UpdateUrl) 并退出, 否则检查资源更新
/// </summary>
public class AppUpdater : SingletonTemplate<AppUpdater>
{
    public void check()
    {
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (VersionCompare.appVersionCompare(list.AppVersion, GameConfig.VersionConfig.AppVer) > 0)
        {
            Logger.err("需要更新应用: 本地[" + GameConfig.VersionConfig.AppVer + "] 服务器[" + list.AppVersion + "]");
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), "发现新版本 " + list.AppVersion + ", 请下载安装",
                PopupType.SingleBtn, null, onUpdateApp);
            return;
        }
        SingletonTemplate<VersionListDownLoader>.Singleton.check();
    }

    private void onUpdateApp()
    {
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        string url = ServerUrlEntry.getRandomOneUrl(list.UpdateUrls);
        ServerUrlEntry.resetAll(list.UpdateUrls);
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
        // Quits even when no update address is available.
        Application.Quit();
    }

    /// <summary>删除目录下的文件与子目录 (保留目录本身)</summary>
    public static void ClearFolder(string path)
    {
        if (!Directory.Exists(path))
        {
            return;
        }
        foreach (string file in Directory.GetFiles(path))
        {
            File.Delete(file);
        }
        foreach (string dir in Directory.GetDirectories(path))
        {
            Directory.Delete(dir, true);
        }
    }
}
