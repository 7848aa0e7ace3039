using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 应用开关配置: 包内文件 AppConfigList.bytes (JSON, 与 VersionConfigLocal / ServerIndexConfig 同路径, 经 ResourceBundlePoolEVDATO 读取).
/// Main.Awake 调用 LoadConfigASync 后立即使用 Current, 故读取在调用内完成.
/// </summary>
public class AppConfigList
{
    public const string FileName = "AppConfigList.bytes";

    public static AppConfig Current { get; private set; }

    public static void LoadConfigASync()
    {
        byte[] bytes = ResourceBundlePoolEVDATO.RequestResourceFileImmediate(FileName);
        if (bytes == null)
        {
            Debug.LogError("严重错误--在包内找不到" + FileName);
            return;
        }
        Current = JsonUtility.FromJson<AppConfig>(Encoding.UTF8.GetString(bytes));
    }
}

/// <summary>开关 (1 = 开)</summary>
[Serializable]
public class AppConfig
{
    public int sdk_type;        // 1: 接入 QuickSDK 登录/支付
    public string language;     // 默认语言, t_language 的列名 (chinese, english ...)
    public int Guide;           // 新手引导
    public int OpenGuide;       // 显示跳过引导的 GM 按钮
    public int open_errorlog;   // 登录后的异常弹窗
    public int open_cg;         // 开场 CG
    public int LocalNetwork;    // 使用 ServerIndexConfig_local
    public int OpenGM;          // 服务器列表的后台激活输入
    public int open_profile;    // DeviceProfiler
    public int open_xianxing;   // iOS 限行
    public int open_bugly;      // Bugly
}
