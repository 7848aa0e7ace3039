/*
 * Mirrors the server list JSON field for field. Every value, including numbers and the Passed
 * flag, is a string, and the address fields hold comma-separated lists. They need parsing, for
 * example by ServerUrlEntry.parseServerUrlEntry, before they can fill a ServerList.
 */
using System;
using System.Collections.Generic;

/// <summary>服务器列表文件 (JSON, 地址由 ServerIndexConfig.IndexServer 给出); 数字也写成字符串</summary>
[Serializable]
public class ServerListConfigJsonData
{
    public string AppVersion;
    public string ResourceVersion;
    public string Version;          // 索引版本, 回写 ServerIndexConfig
    public string Back;
    public string Passed;           // "true": 已过审
    public List<ServerListConfigData> ServerLists;
    public List<GroupListConfigData> GroupLists;
    public string ResourceServer;   // 以下均为逗号分隔的地址
    public string NoticeUrl;
    public string UpdateUrl;
    public string IndexServer;
}

[Serializable]
public class ServerListConfigData
{
    public string ServerId;
    public string ServerUrl;
    public string ServerName;
    public string ServerStatus;
    public string Port;
    public string Desc;
    public string random;
    public string para;
}

[Serializable]
public class GroupListConfigData
{
    public string Id;
    public string Name;
    public string Status;
    public string List;
}
