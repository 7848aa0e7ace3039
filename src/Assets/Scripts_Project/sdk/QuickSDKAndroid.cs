/*
 * Implements IQuickSDK on Android by forwarding calls to static methods of one Java class through
 * Unity's AndroidJavaClass bridge. Each forwarding call goes through callSdkApi, which opens the
 * class, invokes the named static method and disposes the handle; the generic overload hands back
 * the Java result. Role data is flattened into a JSON string by toJsonString and appendJsonValue
 * before it is submitted. Members with no Java counterpart return fixed values such as NotSupport,
 * null, false or an empty string, or do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuickSDKAndroid : IQuickSDK
{
    /// <summary>
    /// Fully qualified Java class name looked up on every call; it has to match a class present in
    /// the Android build or AndroidJavaClass cannot resolve it.
    /// </summary>
    private const string SDK_JAVA_CLASS = "com.zalverex.sdk.GameSDK";

    /// <summary>
    /// A fresh AndroidJavaClass handle is created and disposed per call, so no Java reference is
    /// held between calls; args are passed positionally and must match the Java method's parameter
    /// types.
    /// </summary>
    private static void callSdkApi(string apiName, params object[] args)
    {
        Logger.dbg("Unity3D "+ apiName +" calling...");
        using (var sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
            sdkClass.CallStatic(apiName,args);
        }
    }

    /// <summary>
    /// Works like the void overload but converts the Java return value to ReturnType; the value is
    /// captured inside the using block and returned after the handle is disposed.
    /// </summary>
    private static ReturnType callSdkApi<ReturnType>(string apiName, params object[] args)
    {
        Logger.dbg("Unity3D " + apiName + " calling...");
        ReturnType val;
        using (var sdkClass = new AndroidJavaClass(SDK_JAVA_CLASS))
        {
             val = sdkClass.CallStatic<ReturnType>(apiName, args);
        }
        return val;
    }

    public void showSplash()
    {
    }

    public void initSDK(string goName)
    {
        // goName is not passed on; the Java initSDK is called with no arguments.
        callSdkApi("initSDK");
    }

    public void reInitSDK()
    {
        // Re-initialisation calls the same Java initSDK as the first init.
        callSdkApi("initSDK");
    }

    public void doLogin()
    {
        callSdkApi("login");
    }

    public string getSid()
    {
        return callSdkApi<string>("getSid");
    }

    public string getSDKuid()
    {
        // The SDK user ID is the session ID from getSid, so both methods return the same value.
        return getSid();
    }

    public void doLogout(LogoutPurpose purpose = LogoutPurpose.Normal)
    {
        // purpose is not sent; the Java logout is called with no arguments.
        callSdkApi("logout");
    }

    public  void doPay(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLvel, string gameUserLevel, string partyName, string goodsID, string goodsName, string goodsDesc, string cpOrderID, float price, int count, float amount, string callbackUrl, string extrasParam, string quantifier)
    {
        // Only amount, role ID, role name and price reach the Java pay method, in the order
        // amount, 0, gameRoleID, gameRoleName, price, then three empty strings; the other
        // parameters are not forwarded.
        callSdkApi("pay",amount,0,gameRoleID,gameRoleName,price,string.Empty,string.Empty,string.Empty);
    }

    public  void doPay(GameRoleInfo roleInfo, OrderInfo orderInfo)
    {
        doPay(roleInfo.serverID,roleInfo.serverName,roleInfo.gameRoleName,roleInfo.gameRoleID,roleInfo.gameRoleBalance,roleInfo.vipLevel,roleInfo.gameUserLevel,roleInfo.partyName,
            orderInfo.goodsID,orderInfo.goodsName,orderInfo.goodsDesc,orderInfo.cpOrderID,orderInfo.price,orderInfo.count,orderInfo.amount, orderInfo.callbackUrl,orderInfo.extrasParams,orderInfo.quantifier);
    }

    public  void doQuit()
    {
        callSdkApi("exitSDK");
    }

    public int getChannelType()
    {
        // The Java int is returned unchanged; QuickSDKMgr.isNeedSplash maps it to a splash mode.
        return callSdkApi<int>("getChannelType");
    }

    public string getDeviceInfo()
    {
        // Fixed text with no Java call.
        return "Android";
    }

    public void removeLogoView()
    {

    }

    public MobileInfo getMobileInfo()
    {
        return null;
    }

    /// <summary>
    /// Serialises a Hashtable into a one-level JSON object whose keys and values are all JSON
    /// strings, except a null value, which becomes the literal null. Entries follow Hashtable
    /// enumeration order, not insertion order. Example: roleId "7" gives {"roleId":"7"}; an empty
    /// table gives {}.
    /// </summary>
    private static string toJsonString(Hashtable dict)
    {
        var sb = new System.Text.StringBuilder("{");
        bool first = true;
        foreach (DictionaryEntry entry in dict)
        {
            // A comma goes before every entry except the first, so no trailing comma is written.
            if (!first) sb.Append(',');
            first = false;
            appendJsonValue(sb, entry.Key.ToString());
            sb.Append(':');
            if (entry.Value == null) sb.Append("null");
            else appendJsonValue(sb, entry.Value.ToString());
        }
        return sb.Append('}').ToString();
    }

    private static void appendJsonValue(System.Text.StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            if (c == '"' || c == '\\') sb.Append('\\').Append(c);
            else if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
            else sb.Append(c);
        }
        sb.Append('"');
    }

    /// <summary>
    /// Reports role data as a JSON object of six string fields; balance, VIP level, party name and
    /// isNew are accepted for the interface but not included.
    /// </summary>
    public  void setGameRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID,
        string gameUserBalance, string vipLvel, string gameUserLevel, string partyName, bool isNew)
    {
        var dict = new Hashtable();
        dict["roleId"] = gameRoleID;
        dict["roleName"] = gameRoleName;
        // roleCTime is a fixed literal, not derived from any argument.
        dict["roleCTime"] = "1456397360";
        dict["roleLevel"] = gameUserLevel;
        dict["zoneId"] = serverID;
        dict["zoneName"] = serverName;
        string jsonstr = toJsonString(dict);
        // The Java submitExtendData receives the event name createGameRole and the JSON text,
        // whether or not the role is new.
        callSdkApi("submitExtendData","createGameRole",jsonstr);
    }

    public void setGameRoleInfo(GameRoleInfo info, bool isNew)
    {
        setGameRoleInfo(info.serverID, info.serverName, info.gameRoleName, info.gameRoleID, info.gameRoleBalance,
            info.vipLevel, info.gameUserLevel, info.partyName,isNew);
    }

    public void onExit()
    {
        // onExit and doQuit both invoke the same Java exitSDK.
        callSdkApi("exitSDK");
    }

    public void onPause()
    {

    }

    public bool isLogin()
    {
        // Login state is read from the Java side on every call, not cached here.
        return callSdkApi<bool>("isLogin");
    }

    public void addNotification(List<Data.Beans.t_notifyBean> extraList)
    {
    }

    public void initSODownloadURL()
    {
    }

    public  void cancelNotifications(List<int> idList)
    {
    }

    public void clearNotification()
    {
    }

    public  void showToolbar(TOOLBAR_POS pos)
    {
        
    }

    public void hideToolbar()
    {
        
    }

    public void updateApplication(string url, string appVersion)
    {
        
    }

    public CallFunRes enterUserCenter()
    {
        // No Java entry point is called for these centres, so callers get NotSupport.
        return CallFunRes.NotSupport;
    }

    public CallFunRes enterCustomerCenter()
    {
        return CallFunRes.NotSupport;
    }

    public CallFunRes enterBBS()
    {
        return CallFunRes.NotSupport;
    }

    public string getMainDataCode()
    {
        return string.Empty;
    }

    public string getInternalStoragePath()
    {
        return string.Empty;
    }

    public bool getIsLowMemory()
    {
        // Fixed false; QuickSDKMgr.isLowMemory returns this value on Android instead of checking
        // system memory size.
        return false;
    }

    public void takeSave()
    {

    }

    public void copyToClipBoard(string content)
    {

    }
}
