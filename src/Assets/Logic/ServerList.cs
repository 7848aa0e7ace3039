/*
 * Holds the downloaded server list and resolves servers and download addresses from it. The static
 * server lookups read the list stored in CommonCtr's model, not the instance they are called on,
 * so they return null until that list exists. ServerGroupListEntry turns its id string into
 * entries through the same lookup, so groups must be parsed after the list is in the model.
 * ServerUrlEntry picks random untried addresses and tracks rounds of retries through its Tried
 * flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>下载的服务器列表 (ServerListDownLoader 由 ServerListConfigJsonData 生成, 存于 CommonCtr.Model)</summary>
public class ServerList
{
    public string AppVersion;
    public string ResourceVersion;
    public string Version;
    public string Back;                         // 后台激活口令
    public bool IsPassed;
    public ServerListEntry[] ServerLists;
    public ServerGroupListEntry[] GroupServer;          // 开放的大区
    public ServerGroupListEntry[] GroupMaintainServer;  // 维护中的大区
    public List<string> TrustList;              // 维护时也可进入的账号
    public ServerUrlEntry[] ResourceServer;
    public ServerUrlEntry[] NoticeUrls;
    public ServerUrlEntry[] UpdateUrls;
    public ServerUrlEntry[] IndexServer;

    private static ServerListEntry mCurrentServer;

    /// <summary>选中的服务器: 未选时取上次进入的 (PlayerPrefs "key3"), 否则第一个大区的第一个服务器</summary>
    public static ServerListEntry CurrentServer
    {
        get
        {
            // A null result is not cached, so the lookup repeats on each read until a server is
            // found. Setting null forces a new choice.
            if (mCurrentServer == null)
            {
                mCurrentServer = GetServerByID(PlayerPrefs.GetInt("key3", -1)) ?? getDefaultServer();
            }
            return mCurrentServer;
        }
        set
        {
            mCurrentServer = value;
        }
    }

    private static ServerListEntry getDefaultServer()
    {
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (list == null)
        {
            return null;
        }
        if (list.GroupServer != null)
        {
            // The first open group that has any servers wins. With no such group, the flat list's
            // first server is used, or null when that list is empty.
            foreach (ServerGroupListEntry group in list.GroupServer)
            {
                if (group.serverList != null && group.serverList.Count > 0)
                {
                    return group.serverList[0];
                }
            }
        }
        return list.ServerLists != null && list.ServerLists.Length > 0 ? list.ServerLists[0] : null;
    }

    public static ServerListEntry GetServerByID(int id)
    {
        ServerList list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (list == null || list.ServerLists == null)
        {
            return null;
        }
        // Returns the first server with that id, or null.
        return Array.Find(list.ServerLists, s => s.ServerId == id);
    }

    public static string getSeverDesc(ServerListEntry server)
    {
        return server == null || server.Desc == null ? string.Empty : server.Desc;
    }

    public bool isNull()
    {
        // True when either version is missing, even if servers were parsed.
        return string.IsNullOrEmpty(AppVersion) || string.IsNullOrEmpty(ResourceVersion);
    }

    public string getResourceUrl()
    {
        return ServerUrlEntry.getRandomOneUrl(ResourceServer);
    }

    public string getNoticeUrl()
    {
        return ServerUrlEntry.getRandomOneUrl(NoticeUrls);
    }
}

public class ServerListEntry
{
    public int ServerId;
    public string ServerUrl;        // 游戏服地址
    public int Port;
    public string ServerName;       // 语言表 id
    public int ServerStatus;        // 0 维护, 1 火爆, 2 轻松, 3 爆满, 4 新区
    public string Desc;             // 维护说明
    public string Random;
    public string para;
}

public class ServerGroupListEntry
{
    public int Id;
    public string Name;             // 语言表 id
    public int Status;              // 1 开放
    public string List;             // 本区的服务器 id, 逗号分隔
    public List<ServerListEntry> serverList = new List<ServerListEntry>();

    public void ParseList()
    {
        // Rebuilds the list on each call. Ids that fail to parse or match no known server are
        // skipped, so "3, x,7" yields servers 3 and 7 if both exist.
        serverList = new List<ServerListEntry>();
        if (string.IsNullOrEmpty(List))
        {
            return;
        }
        foreach (string id in List.Split(','))
        {
            int serverId;
            ServerListEntry server = int.TryParse(id.Trim(), out serverId) ? ServerList.GetServerByID(serverId) : null;
            if (server != null)
            {
                serverList.Add(server);
            }
        }
    }
}

/// <summary>一个备选下载地址; 同组地址随机选用, 试过的本轮不再选</summary>
[Serializable]
public class ServerUrlEntry
{
    public string Url;
    [NonSerialized]
    public bool Tried;

    /// <summary>逗号分隔的地址</summary>
    public static ServerUrlEntry[] parseServerUrlEntry(string urls)
    {
        List<ServerUrlEntry> list = new List<ServerUrlEntry>();
        if (!string.IsNullOrEmpty(urls))
        {
            foreach (string url in urls.Split(','))
            {
                // Each address is trimmed and blank pieces are dropped, so "a, ,b " gives two
                // entries.
                if (url.Trim().Length > 0)
                {
                    list.Add(new ServerUrlEntry { Url = url.Trim() });
                }
            }
        }
        return list.ToArray();
    }

    /// <summary>随机取一个本轮未试过的地址并记为已试 (都试过时从全部地址中取); 没有地址时返回 null</summary>
    public static string getRandomOneUrl(ServerUrlEntry[] entries)
    {
        if (entries == null)
        {
            return null;
        }
        // With three addresses of which two are tried, the third is returned and marked. Once all
        // are tried, the pick comes from every address, but the flags are not reset here; tryAll
        // or resetAll starts a new round.
        ServerUrlEntry[] left = Array.FindAll(entries, e => !e.Tried && !string.IsNullOrEmpty(e.Url));
        if (left.Length == 0)
        {
            left = Array.FindAll(entries, e => !string.IsNullOrEmpty(e.Url));
        }
        if (left.Length == 0)
        {
            return null;
        }
        // Range with int bounds excludes the upper bound, so the index is always within left.
        ServerUrlEntry one = left[UnityEngine.Random.Range(0, left.Length)];
        one.Tried = true;
        return one.Url;
    }

    /// <summary>全部地址都已试过 (或没有地址) 时返回 true, 并开始新的一轮</summary>
    public static bool tryAll(ServerUrlEntry[] entries)
    {
        if (entries == null || entries.Length == 0)
        {
            return true;
        }
        // While any entry is untried, the round is not over and the flags stay as they are.
        if (Array.Exists(entries, e => !e.Tried))
        {
            return false;
        }
        resetAll(entries);
        return true;
    }

    public static void resetAll(ServerUrlEntry[] entries)
    {
        if (entries == null)
        {
            return;
        }
        foreach (ServerUrlEntry e in entries)
        {
            e.Tried = false;
        }
    }
}
