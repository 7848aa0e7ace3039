/*
 * Fetches the server list JSON from one of the index-server URLs and turns it into the ServerList
 * model that the rest of startup reads. startDownloadServerList queues a request on WWWLoaderURL,
 * and onDownloadCmp parses the reply. It stores the versions, servers, groups and URL lists on the
 * model, then calls AppUpdater.check and saves the index config. An empty reply, a failed request
 * and a timeout each bump the failure counter through isExceedLimit, which raises a popup, and
 * then call startDownloadServerList again. When ServerUrlEntry.tryAll reports true and no usable
 * cached list exists, the user is asked whether to retry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ServerListDownLoader : SingletonTemplate<ServerListDownLoader>
{
    /// <summary>
    /// Count of failed attempts; it is only ever incremented and never reset, so once non-zero it
    /// stays non-zero for the singleton's lifetime.
    /// </summary>
    int reDownLoadCount;
    /// <summary>
    /// Seconds handed to WWWLoaderURL as the request timeout.
    /// </summary>
    float mTimeout = 5f;

    /// <summary>
    /// Confirm callback of the popup raised in startDownloadServerList: counts the failure, then
    /// requests the list again.
    /// </summary>
    void onServerListFaliedConfirm()
    {
        isExceedLimit();
        startDownloadServerList();
    }

    /// <summary>
    /// Cancel callback: removes the file at ServerIndexConfigFilePath if present, then quits the
    /// application.
    /// </summary>
    void onServerListFailedCancel()
    {
        if (File.Exists(GameConfig.ServerIndexConfigFilePath))
        {
            File.Delete(GameConfig.ServerIndexConfigFilePath);
        }
        Application.Quit();
    }

    public void startDownloadServerList()
    {
        ServerList currentList = SingletonEx<CommonCtr>.instance.Model.getServerList();
        // tryAll is evaluated on every call, but the popup appears only when it is true and the
        // model's list is null or lacks either version. A cached list with both versions skips the
        // popup and goes on to request another URL.
        if (ServerUrlEntry.tryAll(GameConfig.IndexConfig.IndexServer))
        {
            if (currentList == null || string.IsNullOrEmpty(currentList.AppVersion) || string.IsNullOrEmpty(currentList.ResourceVersion))
            {
                SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10145), PopupType.DoubleBtn, null, onServerListFaliedConfirm, null, onServerListFailedCancel, null);
                return;
            }
        }

        bool isLocal = false;
        if (AppConfigList.Current.LocalNetwork == 1)
        {
            isLocal = true;
        }

        // An empty URL makes the method log and return, so no callback fires and no retry happens.
        string url = ServerUrlEntry.getRandomOneUrl(GameConfig.IndexConfig.IndexServer);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("启动不了游戏对吧，  因为内置的ServerIndexConfig / _local 不能解析为正常的JSON  url is null.");
            return;
        }
        Logger.dbg("服务器列表文件Url:" + url);
        // The three callbacks answer this request; the timeout and failure ones re-enter this
        // method.
        SingletonTemplate<WWWLoaderURL>.Singleton.addRequest(url, mTimeout, onDownloadCmp, onServerListTimeout, onServerListFailed, string.Empty);
    }

    void onDownloadCmp(WWW www)
    {
        string wwwStr = WWWLoaderURL.getWWWText(www);
        // An empty reply shows a 2-second notice, counts the failure and immediately requests the
        // list again.
        if (string.IsNullOrEmpty(wwwStr))
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20030)), 2f, true);
            isExceedLimit();
            startDownloadServerList();
            return;
        }

        // Runs as soon as any text arrived, before parsing is attempted.
        ServerUrlEntry.resetAll(GameConfig.IndexConfig.IndexServer);
        ServerListConfigJsonData jsonData = JsonUtility.FromJson<ServerListConfigJsonData>(wwwStr);
        if (jsonData == null)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10157), PopupType.SingleBtn, null, startDownloadServerList, null, null, null);
            return;
        }

        ServerList serverList = new ServerList();
        serverList.AppVersion = jsonData.AppVersion;
        serverList.ResourceVersion = jsonData.ResourceVersion;
        serverList.Version = jsonData.Version;
        // Back is wrapped in a leading "1" and a trailing "0": "abc" becomes "1abc0", and a null
        // Back becomes "10", since string concatenation treats null as empty.
        serverList.Back = "1" + jsonData.Back + "0";
        string passed = jsonData.Passed;
        // Only the exact lowercase string "true" counts as passed; "True" or a missing field gives
        // false. The flag is mirrored on the model.
        if (passed == "true")
        {
            serverList.IsPassed = true;
            SingletonEx<CommonCtr>.instance.Model.IsPassd = true;
        }
        else
        {
            serverList.IsPassed = false;
            SingletonEx<CommonCtr>.instance.Model.IsPassd = false;
        }
        Debug.Log("Is App Passed: " + passed);

        // serverList cannot be null here, so this rejects a reply whose AppVersion or
        // ResourceVersion is empty and offers a single retry button.
        if (serverList == null || string.IsNullOrEmpty(serverList.AppVersion) || string.IsNullOrEmpty(serverList.ResourceVersion))
        {
            Logger.err("服务器列表数据已经被损坏！");
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10157), PopupType.SingleBtn, null, startDownloadServerList, null, null, null);
            return;
        }
        SingletonEx<CommonCtr>.instance.Model.setServerList(serverList);

        //服务器列表
        ServerListEntry[] entries = null;
        List<ServerListConfigData> serverLists = jsonData.ServerLists;
        if (serverLists != null && serverLists.Count > 0)
        {
            entries = new ServerListEntry[serverLists.Count];
            ServerListEntry entry = null;
            for (int i = 0; i < serverLists.Count; i++)
            {
                entry = new ServerListEntry();
                ServerListConfigData configData = serverLists[i];
                // int.Parse throws on a missing or non-numeric ServerId, ServerStatus or Port,
                // which ends the handler before the groups, URL lists and save below are reached.
                entry.ServerId = int.Parse(configData.ServerId);
                entry.ServerUrl = configData.ServerUrl;
                entry.ServerName = configData.ServerName;
                entry.ServerStatus = int.Parse(configData.ServerStatus);
                entry.Port = int.Parse(configData.Port);
                entry.Desc = configData.Desc;
                entry.Random = configData.random;
                entry.para = configData.para;
                entries[i] = entry;
            }
        }
        else
        {
            // With no servers in the reply an empty array is stored, never null.
            entries = new ServerListEntry[0];
        }
        serverList.ServerLists = entries;

        //服务器分组
        List<ServerGroupListEntry> groupServer = new List<ServerGroupListEntry>();
        List<ServerGroupListEntry> groupMaintainServer = new List<ServerGroupListEntry>();
        ServerGroupListEntry groupEntry = null;
        List<GroupListConfigData> groupLists = jsonData.GroupLists;
        if (groupLists != null && groupLists.Count > 0)
        {
            for (int i = 0; i < groupLists.Count; i++)
            {
                GroupListConfigData groupData = groupLists[i];
                groupEntry = new ServerGroupListEntry();
                groupEntry.Status = int.Parse(groupData.Status);
                groupEntry.Name = groupData.Name;
                groupEntry.List = groupData.List;
                groupEntry.Id = int.Parse(groupData.Id);
                groupEntry.ParseList();
                // Groups with Status 1 go to GroupServer and any other status goes to
                // GroupMaintainServer; each keeps the JSON order.
                if (groupEntry.Status == 1)
                {
                    groupServer.Add(groupEntry);
                }
                else
                {
                    groupMaintainServer.Add(groupEntry);
                }
            }
        }
        serverList.GroupServer = groupServer.ToArray();
        serverList.GroupMaintainServer = groupMaintainServer.ToArray();

        List<string> trustList = new List<string>();
        serverList.TrustList = trustList;
        serverList.ResourceServer = ServerUrlEntry.parseServerUrlEntry(jsonData.ResourceServer);
        serverList.NoticeUrls = ServerUrlEntry.parseServerUrlEntry(jsonData.NoticeUrl);
        serverList.UpdateUrls = ServerUrlEntry.parseServerUrlEntry(jsonData.UpdateUrl);
        serverList.IndexServer = ServerUrlEntry.parseServerUrlEntry(jsonData.IndexServer);

        // With the model filled in, AppUpdater.check continues startup, and the received
        // IndexServer list and Version are persisted through ServerIndexConfig.save.
        SingletonTemplate<AppUpdater>.Singleton.check();
        ServerIndexConfig.save(serverList.IndexServer, serverList.Version);
    }

    void onServerListFailed()
    {
        Logger.err("服务器列表下载失败!");
        isExceedLimit();
        startDownloadServerList();
    }

    void onServerListTimeout()
    {
        WebDownloadUtils.finishDownload();
        Logger.err("服务器列表下载超时!");
        isExceedLimit();
        startDownloadServerList();
    }

    /// <summary>
    /// Increments the counter, then shows a popup whose confirm button calls
    /// onServerListFailedCancel. The counter starts at 0 and is incremented before the check, so
    /// the popup appears on every call, including the first. Every caller starts a new download
    /// right after.
    /// </summary>
    void isExceedLimit()
    {
        reDownLoadCount++;
        if (reDownLoadCount >= 1)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10146), PopupType.DoubleBtn, null, onServerListFailedCancel, null, null, null);
        }
    }
}
