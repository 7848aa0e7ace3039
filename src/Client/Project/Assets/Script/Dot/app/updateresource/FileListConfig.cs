/*
 * Holds a version's file list as read by JsonUtility, with lookup by name, and keeps the list of
 * files already downloaded in Config/FileListConfig.json under the application path.
 * FileEntryDownLoader compares the target list against Read and calls Write once every file is in
 * place; a missing or unreadable local file reads as null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 一个资源版本的文件列表 (资源服务器上 &lt;ResourceUrl&gt;&lt;版本&gt;/FileList.json, JSON); 下载完成后存为本地记录 (FileListConfigLocal)
/// </summary>
[Serializable]
public class FileListConfig
{
    public const string FileName = "FileList.json";

    public string fromVersion;
    public string toVersion;
    public List<FileEntry> Files = new List<FileEntry>();

    [Serializable]
    public class FileEntry
    {
        public string Name;     // 相对 ResourcePath.DLCUri 的路径
        public int Size;
        public string Md5;
    }

    public FileEntry find(string name)
    {
        // Linear search returning the first entry with that exact name, or null when none matches
        // or Files is null.
        return Files == null ? null : Files.Find(f => f.Name == name);
    }
}

/// <summary>本地已下载资源的文件列表: 包外 Config/FileListConfig.json</summary>
public class FileListConfigLocal
{
    private static string FilePath
    {
        get
        {
            return GameConfig.getAppliactionPath + "/" + GameConfig.mConfigPath + "FileListConfig.json";
        }
    }

    /// <summary>没有下载过资源时返回 null</summary>
    public static FileListConfig Read()
    {
        if (!File.Exists(FilePath))
        {
            return null;
        }
        try
        {
            return JsonUtility.FromJson<FileListConfig>(File.ReadAllText(FilePath));
        }
        catch (Exception e)
        {
            Logger.err("本地文件列表损坏: " + e.Message);
            return null;
        }
    }

    public static void Write(FileListConfig config)
    {
        File.WriteAllText(FilePath, JsonUtility.ToJson(config));
    }
}
