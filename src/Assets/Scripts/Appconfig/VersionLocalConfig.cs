using System;
using UnityEngine;

/// <summary>本地版本 (VersionConfigLocal: 包内 .bytes 与包外 Config/ 下 .json, JSON)</summary>
[Serializable]
public class VersionLocalConfig
{
    public string AppVer;
    public string ResVer;

    public static VersionLocalConfig load(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return null;
        }
        return JsonUtility.FromJson<VersionLocalConfig>(json);
    }

    /// <summary>写到包外 Config/VersionConfigLocal.json (资源更新后), 下次启动时与包内的比较取新者</summary>
    public void save()
    {
        System.IO.File.WriteAllText(GameConfig.getVersionFilePath() + ".json", JsonUtility.ToJson(this));
    }
}
