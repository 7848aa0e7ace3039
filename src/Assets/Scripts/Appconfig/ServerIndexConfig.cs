/*
 * Reads and writes the index that points to the server list file. load turns JSON into a config
 * and returns null for empty input. save writes a replacement next to the packaged index path,
 * with a .json suffix.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 服务器列表的索引 (ServerIndexConfig[_local]: 包内 .bytes 与包外 Config/ 下 .json, JSON): 版本号与服务器列表文件的地址
/// </summary>
[Serializable]
public class ServerIndexConfig
{
    public string Version;
    public ServerUrlEntry[] IndexServer;

    public static ServerIndexConfig load(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        return JsonUtility.FromJson<ServerIndexConfig>(json);
    }

    /// <summary>服务器列表带来的索引地址与版本写到包外, 下次启动时版本较新者生效</summary>
    public static void save(ServerUrlEntry[] indexServer, string version)
    {
        // Nothing is written without addresses and a version, so an incomplete server list never
        // overwrites the stored index. Write errors are only logged.
        if (indexServer == null || indexServer.Length == 0 || string.IsNullOrEmpty(version))
        {
            return;
        }
        ServerIndexConfig config = new ServerIndexConfig();
        config.Version = version;
        config.IndexServer = indexServer;
        try
        {
            File.WriteAllText(GameConfig.ServerIndexConfigFilePath + ".json", JsonUtility.ToJson(config));
        }
        catch (Exception e)
        {
            Logger.err("ServerIndexConfig 保存失败: " + e.Message);
        }
    }
}
