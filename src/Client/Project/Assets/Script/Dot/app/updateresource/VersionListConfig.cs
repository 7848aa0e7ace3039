/*
 * Parses the version list from JSON; empty input and a parse exception both give null, the latter
 * logged.
 */
using System;
using UnityEngine;

namespace Config
{
    /// <summary>资源服务器上的版本列表 (GameConfig.VersionListFile, JSON): 从旧到新的资源版本</summary>
    [Serializable]
    public class VersionListConfig
    {
        public VersionEntry[] VersionList;

        [Serializable]
        public class VersionEntry
        {
            public string Version;
        }

        /// <summary>
        /// Callers see one null for missing and broken text, so they cannot tell the two apart.
        /// </summary>
        public static VersionListConfig load(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                return JsonUtility.FromJson<VersionListConfig>(json);
            }
            catch (Exception e)
            {
                Logger.err("版本列表解析失败: " + e.Message);
                return null;
            }
        }
    }
}
