/*
 * Decides whether game resources must be updated and starts the matching download. check compares
 * the server list's resource version with the local file list config, then either hands off to
 * FileListDownLoaderNew or dispatches a global event. A second path requests a version list from
 * the resource server and retries through the failure, timeout and popup callbacks. From that list
 * it picks the newest version between the client's and the server's and passes it to
 * FileListDownLoader.
 */
using System;
using System.Collections.Generic;
using Config;
using Data.Beans;
using Data.DAO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class VersionListDownLoader : SingletonTemplate<VersionListDownLoader>
{
    /// <summary>
    /// Timeout handed to WWWLoaderURL with every version list request.
    /// </summary>
    private float mTimeout = 5.0f;

    public void check()
    {
        ServerList serverList = CommonCtr.instance.Model.getServerList();
        // A missing or empty server list only shows a notice; nothing is downloaded and no event
        // is sent.
        if (serverList == null || serverList.isNull())
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20030)), 2.0f, true);
            return;
        }

        FileListConfig currentFileListConfig = FileListConfigLocal.Read();
        // Downloads the file list in two cases: there is no local config and the server's resource
        // version is newer than the client's, or a local config's toVersion differs from the
        // server version in either direction. For example, toVersion "1.2" against server "1.3"
        // downloads, while equal versions fall through.
        if ((checkResNeedUpdate(serverList) && (currentFileListConfig == null)) ||//首次安装
            (currentFileListConfig != null && currentFileListConfig.toVersion != serverList.ResourceVersion))
        {
            // 版本列表文件过期了
            SingletonTemplate<FileListDownLoaderNew>.Singleton.startDownloadFileList();
            return;
        }
        // Reached when the versions match, or when there is no local config and the server is not
        // newer.
        GlobalED.Singleton.ED.dispatchEvent(101207, null);
    }

    /// <summary>
    /// Returns true only when appVersionCompare ranks the server's ResourceVersion above
    /// GameConfig's ResVer; equal or older gives false, with a debug log for each case.
    /// </summary>
    private bool checkResNeedUpdate(ServerList list)
    {
        int result = VersionCompare.appVersionCompare(list.ResourceVersion, GameConfig.VersionConfig.ResVer);
        if (result < 0)
        {
            Logger.dbg("服务器列表的资源版本号[" + list.ResourceVersion + "]小于客户端资源版本号[ " + GameConfig.VersionConfig.ResVer + "]");
            return false;
        }
        else if (result > 0)
        {
            Logger.dbg("资源需要自动更新...本地版本号: [" + GameConfig.VersionConfig.ResVer + "]服务器版本号: [" + list.ResourceVersion + "]");
            return true;
        }
        Logger.dbg("不需要资源更新...本地版本号: [" + GameConfig.VersionConfig.ResVer + "]服务器版本号: [" + list.ResourceVersion + "]");
        return false;
    }

    private void startDownloadResourceConfig(ServerList list)
    {
        // When tryAll returns true, no request is made; a single-button popup is shown instead,
        // and confirming it re-enters this method through onVersionListFailedConfirm.
        if (ServerUrlEntry.tryAll(list.ResourceServer))
        {
            CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10158), 
                PopupType.SingleBtn, null, onVersionListFailedConfirm);
            return;
        }
        String url = list.getResourceUrl();
        // An empty resource URL ends the attempt silently, with no popup and no retry.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        Logger.dbg("版本列表文件Url:" + url + GameConfig.VersionListFile);
        // The version list file name is appended to the resource URL. Failure and timeout both
        // call back into this method, so requests repeat until tryAll returns true or the URL is
        // empty.
        SingletonTemplate<WWWLoaderURL>.Singleton.addRequest(url + GameConfig.VersionListFile, mTimeout,
                onVersionListFinish, onVersionListTimeout, onVersionListFailed, "_Update");
    }

    private void onVersionListFinish(WWW www)
    {
        String jsonStr = WWWLoaderURL.getWWWString(www);

        VersionListConfig versionListConfig = VersionListConfig.load(jsonStr);

        // A null config or a null VersionList is treated as damaged and offers the same retry
        // popup.
        if (versionListConfig == null || versionListConfig.VersionList == null)
        {
            Logger.err("版本列表已经损坏!");
            CommonCtr.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10159),
                PopupType.SingleBtn, null, onVersionListFailedConfirm);
            return;
        }
        else
        {
            ServerList list = CommonCtr.instance.Model.getServerList();
            ServerUrlEntry.resetAll(list.ResourceServer);
            List<String> versionList = getVersionList(
                GameConfig.VersionConfig.ResVer,
                list.ResourceVersion,
                versionListConfig.VersionList);

            // No version between the client's and the server's ends here with the same global
            // event that check sends when nothing needs downloading.
            if (versionList == null || versionList.Count <= 0)
            {
                Logger.err("没有需要更新的版本文件。当前版本号：[" + GameConfig.VersionConfig.ResVer + "], 目标版本:[" + list.ResourceVersion + "]");//没有需要更新的版本文件。
                GlobalED.Singleton.ED.dispatchEvent(101207, null);
                return;
            }
            // getVersionList keeps the list order, so its last entry is the newest version passed
            // on.
            String latestVersion = versionList[versionList.Count - 1];//最新版本
            VersionInfo latest = new VersionInfo(latestVersion);
            SingletonTemplate<FileListDownLoader>.Singleton.downLoadFileList(latest);
        }
    }

    /// <summary>
    /// Collects versions above currVersion and at or below targetVersion, stopping at the first
    /// entry above targetVersion, so entries must be sorted ascending. Example: entries 1.0.1,
    /// 1.0.2, 1.0.3, 1.0.4 with current 1.0.1 and target 1.0.3 skip 1.0.1, add 1.0.2 and 1.0.3,
    /// then break at 1.0.4.
    /// </summary>
    private List<string> getVersionList(string currVersion, string targetVersion, VersionListConfig.VersionEntry[] versions)
    {
        Logger.dbg("当前版本： [" + currVersion + "]，目标版本： [" + targetVersion + "]");
        List<string> temp = new List<string>();

        for (int i = 0; i < versions.Length; ++i)
        {
            int r = VersionCompare.appVersionCompare(versions[i].Version, currVersion);
            if (r <= 0)
            {
                continue;
            }

            r = VersionCompare.appVersionCompare(versions[i].Version, targetVersion);
            if (r <= 0)
            {
                temp.Add(versions[i].Version);
                Logger.dbg("待下载版本: " + versions[i].Version);
            }
            else
            {
                break;
            }
        }

        return temp;
    }

    /// <summary>
    /// Failure and timeout differ only in the logged message; both retry with the current server
    /// list.
    /// </summary>
    private void onVersionListFailed()
    {
        Logger.err("版本列表下载失败！");
        startDownloadResourceConfig(CommonCtr.instance.Model.getServerList());
    }

    private void onVersionListTimeout()
    {
        Logger.err("版本列表下载超时！");
        startDownloadResourceConfig(CommonCtr.instance.Model.getServerList());
    }

    private void onVersionListFailedConfirm()
    {
        startDownloadResourceConfig(CommonCtr.instance.Model.getServerList());
    }
}
