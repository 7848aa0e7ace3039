/*
 * Holds startup paths and the two local configs, version and server index, as static state for the
 * whole app. initialize must run first. It creates the Logs, Config and Config/Bin folders under
 * the app data path, sets up the logger and PlatformDesc, then loads VersionConfig and
 * IndexConfig. Each config is read from an optional JSON file in the Config folder and from the
 * copy packed in the asset bundles, and appVersionCompare decides which one is used. Path helpers
 * use temporaryCachePath on iOS and persistentDataPath elsewhere.
 */
using Data;
using System.IO;
using UnityEngine;

public class GameConfig
{
    /// <summary>
    /// Relative folder name, joined with getAppliactionPath to build full paths.
    /// </summary>
    public static string mConfigPath = "Config/";
    public static string mVersionFile = "VersionConfigLocal";
    private static string mServerIndexFile = "ServerIndexConfig";
    public static string VersionListFile = "VersionList.json";
    public const float ScaleRate = 0.0001f;

    public const int PlayerWarningZone = 1000000;
    public static string PackagePath;
    public static string PlatformDesc;
    public static string VersionPath;
    public static string BinFilePath;
    public static string AssetBundleSuffix = ".bytes";
    public static int ResCount = -1;

    /// <summary>
    /// When LocalNetwork is 1, the outer file and the bundled asset are both looked up under the
    /// name with "_local" appended, e.g. "ServerIndexConfig_local".
    /// </summary>
    public static string ServerIndexFile
    {
        get
        {
            if (AppConfigList.Current.LocalNetwork == 1)
            {
                return mServerIndexFile + "_local";
            }
            else
            {
                return mServerIndexFile;
            }
        }
    }
    public static VersionLocalConfig VersionConfig { get; private set; }
    public static ServerIndexConfig IndexConfig { get; private set; }

    /// <summary>
    /// Built as getAppliactionPath + "/Config/" + ServerIndexFile, with no extension appended.
    /// </summary>
    public static string ServerIndexConfigFilePath
    {
        get
        {
            return getAppliactionPath + "/" + mConfigPath + ServerIndexFile;
        }
    }

    private static string GetmLogPath()
    {
        return getAppliactionPath + "/Logs/";
    }

    /// <summary>
    /// 启动时调用，初始化使用数据
    /// </summary>
    public static bool initialize()
    {
        // The Logs folder is created before Logger.init receives its path.
        if (!Directory.Exists(GetmLogPath()))
        {
            Directory.CreateDirectory(GetmLogPath());
        }

        // Logging to file is switched on only for the Windows and macOS editors and the iOS
        // player.
        bool isFileLog = false;
        if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            isFileLog = true;
        }
        Logger.init(isFileLog, GetmLogPath());

        //初始化文件目录
        if (!Directory.Exists(mConfigPath))
        {
            Directory.CreateDirectory(getAppliactionPath + "/" + mConfigPath);
        }

        BinFilePath = getAppliactionPath + "/" + mConfigPath + "Bin";

        if (!Directory.Exists(BinFilePath))
        {
            Directory.CreateDirectory(BinFilePath);
        }

        // Both loaders below read from the Config folder created above and from the bundled
        // assets.
        PlatformDesc = getPlatformDesc();
        VersionPath = getVersionFilePath();

        LoadVersionConfigbyLocal();

        getIndexServerLocal();


        return true;
    }

    /// <summary>
    /// Both editors report "android", so the editor behaves like an Android device; any other
    /// platform, such as a macOS player, gets "unsupport".
    /// </summary>
    private static string getPlatformDesc()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return "android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return "ios";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            return "windows";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor
            || Application.platform == RuntimePlatform.OSXEditor)
        {
            return "android";
        }
        else
        {
            return "unsupport";
        }
    }

    public static string loadOuterFile(string file, bool isEncode = true)
    {
        string sFilePath = getAppliactionPath + "/" + mConfigPath + file;
        if (File.Exists(sFilePath + ".json"))
        {
            Debug.Log("在外部读取配置文件！");
            string str = string.Empty;
            using (StreamReader sr = new StreamReader(sFilePath + ".json"))
            {
                str = sr.ReadToEnd();
                sr.Dispose();
            }
            return str;
        }
        else
        {
            return string.Empty;
        }
    }
    //读取包内配置文件
    private static string LoadABConfigFile(string filename)
    {
        byte[] bytes = ResourceBundlePoolEVDATO.RequestResourceFileImmediate(filename + ".bytes");
        string temp = System.Text.Encoding.UTF8.GetString(bytes);
        return temp;
    }

    /// <summary>
    /// With no outer JSON the bundled config is used as is. Otherwise AppVer and ResVer are chosen
    /// separately, each taking the bundled value when appVersionCompare(bundled, outer) is zero or
    /// more and the outer value otherwise. The result can therefore mix an app version from one
    /// source with a resource version from the other.
    /// </summary>
    public static void LoadVersionConfigbyLocal()
    {
        VersionLocalConfig outVC = null;
        string data = loadOuterFile(mVersionFile, false);
        if (data != string.Empty)
        {
            outVC = VersionLocalConfig.load(data);
        }

        //本地读取AB包中的VersionConfigLocal
        VersionLocalConfig assetVC = VersionLocalConfig.load(LoadABConfigFile(mVersionFile));

        if (outVC == null)
        {
            VersionConfig = assetVC;
        }
        else
        {
            VersionConfig = new VersionLocalConfig();
            //检查应用版本
            int appResult = VersionCompare.appVersionCompare(assetVC.AppVer, outVC.AppVer);
            if (appResult >= 0)
            {
                VersionConfig.AppVer = assetVC.AppVer;
            }
            else
            {
                VersionConfig.AppVer = outVC.AppVer;
            }

            int resResult = VersionCompare.appVersionCompare(assetVC.ResVer, outVC.ResVer);
            if (resResult >= 0)
            {
                VersionConfig.ResVer = assetVC.ResVer;
            }
            else
            {
                VersionConfig.ResVer = outVC.ResVer;
            }
        }
    }

    /// <summary>
    /// Loads IndexConfig from the outer JSON and the bundled asset. Setting the PlayerPrefs key
    /// "LanmeVikserverlist" to "test" loads the "_lanmeviktest" bundled file instead and forces the
    /// bundled copy to win.
    /// </summary>
    public static void getIndexServerLocal()
    {
        //获取包内的ServerIndexConfig.json
        bool isLanmeVik = false;
        ServerIndexConfig outSIC = null;
        string data = loadOuterFile(ServerIndexFile, true);
        if (data != string.Empty)
        {
            outSIC = ServerIndexConfig.load(data);
        }

        string resdata = LoadABConfigFile(ServerIndexFile);
        //如果使用测试服务器列表
        if (PlayerPrefs.GetString("LanmeVikserverlist") == "test")
        {
            isLanmeVik = true;
            resdata = LoadABConfigFile(mServerIndexFile + "_lanmeviktest");
            Debug.LogError("enter LanmeVikserverlist...............");
        }
        // If the bundled file is empty or has no Version, the method returns early and IndexConfig
        // keeps its previous value, which is null on first start.
        if (string.IsNullOrEmpty(resdata))
        {
            Debug.LogError("严重错误--在包内找不到ServerIndexConfig：" + ServerIndexFile);
            return;
        }
        ServerIndexConfig assetSIC = ServerIndexConfig.load(resdata);
        if (string.IsNullOrEmpty(assetSIC.Version))
        {
            Debug.LogError("严重错误--在包内ServerIndexConfig中不存在版本号：" + ServerIndexFile);
            return;
        }

        //测试服务器列表则强制采用包内的地址
        if (outSIC == null || isLanmeVik)
        {
            IndexConfig = assetSIC;
        }
        else
        {
            IndexConfig = new ServerIndexConfig();
            if(string.IsNullOrEmpty(outSIC.Version))
            {
                IndexConfig = assetSIC;
                return;
            }
            int result = VersionCompare.appVersionCompare(assetSIC.Version, outSIC.Version);
            if (result >= 0)
            {
                IndexConfig = assetSIC;
                Debug.LogWarning("此次读取的ServerIndexConfig为包内");
            }
            else
            {
                IndexConfig = outSIC;
                Debug.LogWarning("此次读取的ServerIndexConfig为包外");
            }
        }
    }

    /// <summary>
    /// iOS uses temporaryCachePath and every other platform uses persistentDataPath; every config,
    /// log and bin path in this class derives from it.
    /// </summary>
    public static string getAppliactionPath
    {
        get
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return Application.temporaryCachePath;
            }
            return Application.persistentDataPath;
        }
    }

    public static string getVersionFilePath()
    {
        return getAppliactionPath + "/" + mConfigPath + mVersionFile;
    }

    /// <summary>
    /// Editors are mapped by OS here: WindowsEditor gives Windows and OSXEditor falls through to
    /// Unkown, whereas getPlatformDesc maps both editors to android.
    /// </summary>
    public static string getDeviceType()
    {
        if (Application.platform == RuntimePlatform.WindowsPlayer
            || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return Device_Type.Windows;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            return Device_Type.Android;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return Device_Type.IOS;
        }
        else
        {
            return Device_Type.Unkown;
        }
    }
}
