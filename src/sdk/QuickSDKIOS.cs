/*
 * Implements IQuickSDK on iOS by calling native functions bound through DllImport("__Internal"),
 * which resolves them inside the app binary instead of loading a separate library. Most calls
 * reach native code only when AppConfigList.Current.sdk_type is 1, and otherwise do nothing or
 * return a neutral value such as 0 or NotSupport. initSDK picks the product code and key and
 * starts the native SDK with the given GameObject name. addNotification merges table-driven
 * notifications with extra ones and keeps a per-notification time in PlayerPrefs to decide which
 * to schedule, while getMobileInfo splits the native device string into a MobileInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;

public class QuickSDKIOS : IQuickSDK
{
    /// <summary>
    /// Code and key are static and can be overwritten by initSDK just before Initialize reads them.
    /// </summary>
    public static string PRODUCT_CODE = "YOUR_PRODUCT_CODE";
    public static string PRODUCT_KEY = "YOUR_PRODUCT_KEY";

    /// <summary>
    /// 初始化SDK
    /// </summary>
    /// <param name="productCode">产品码</param>
    /// <param name="productKey">产品密钥</param>
    [DllImport("__Internal")]
    private static extern void Initialize(string productCode, string productKey, string goName);
    /// <summary>
    /// 调用登录界面
    /// </summary>
    [DllImport("__Internal")]
    private static extern void Login();

    /// <summary>
    /// 调用退出SDK用户中心界面
    /// </summary>
    [DllImport("__Internal")]
    private static extern void Logout();

    /// <summary>
    /// 调用渠道支付
    /// </summary>
    /// <param name="serverName">角色服务器名称</param>
    /// <param name="productID">游戏产品ID</param>
    /// <param name="productName">游戏商品名称</param>
    /// <param name="productDescm">游戏商品描述，选填</param>
    /// <param name="price">商品价格</param>
    /// <param name="count">商品数量，若没有购买多个商品填1</param>
    /// <param name="amount">总支付金额，此字段一般同商品价格</param>
    /// <param name="productOrderID">游戏订单号</param>
    /// <param name="extrasParam">自定义透传参数</param>
    [DllImport("__Internal")]
    private static extern void Pay(string serverName, string gameRoleName, string gameRoleID,
        string gameUserBalance,
        string vipLvel, string gameUserLevel, string partyName,
        string productID, string productName, string productDescm, string productOrderID,
        float price, int count, float amount,
        string callbackUrl, string extrasParam, string quantifier);

    /// <summary>
    /// 获取渠道区分码
    /// </summary>
    /// <returns></returns>
    [DllImport("__Internal")]
    private static extern int GetCurrentChannelType();

    /// <summary>
    /// 修改角色信息
    /// </summary>
    /// <param name="serverName"></param>
    /// <param name="gameRoleName"></param>
    /// <param name="gameRoleID"></param>
    /// <param name="gameUserBalance"></param>
    /// <param name="vipLvel"></param>
    /// <param name="gameUserLevel"></param>
    /// <param name="partyName"></param>
    [DllImport("__Internal")]
    public static extern void UpdateRoleInfo(string serverName, string gameRoleName, string gameRoleID,
        string gameUserBalance,
        string vipLvel, string gameUserLevel, string partyName);

    /// <summary>
    /// 进入暂停界面
    /// </summary>
    [DllImport("__Internal")]
    public static extern void Pause();

    /// <summary>
    /// 显示悬浮条
    /// </summary>
    [DllImport("__Internal")]
    public static extern void ShowToolbar(int positionOption);

    /// <summary>
    /// 隐藏悬浮条
    /// </summary>
    [DllImport("__Internal")]
    public static extern void HideToolbar();

    /// <summary>
    /// Native result 0 means the user centre opened; enterUserCenter maps any other value to
    /// NotSupport.
    /// </summary>
    [DllImport("__Internal")]
    public static extern int EnterUserCeneter();

    [DllImport("__Internal")]
    public static extern int EnterCustomerCenter();

    [DllImport("__Internal")]
    public static extern string GetSid();

    [DllImport("__Internal")]
    public static extern string GetSDKuid();

    /// <summary>
    /// Supplies MobileInfo.UUID in getMobileInfo.
    /// </summary>
    [DllImport("__Internal")]
    public static extern string GetIDFA();

	[DllImport("__Internal")]
	public static extern string GetIDFV();

	/// <summary>
	/// Raw device string that getMobileInfo splits on '#'.
	/// </summary>
	[DllImport("__Internal")]
	private static extern string deviceModel();

    //复制到剪切板
    [DllImport("__Internal")]
    public static extern void _copyTextToClipboard(string content);
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="goName"></param>
    public void initSDK(string goName)
    {
        // A null Current is only logged; execution continues to the sdk_type read below.
        if(AppConfigList.Current == null)
        {
            UnityEngine.Debug.LogError("AppConfigList.Current: is null");
         }
        UnityEngine.Debug.LogError("init QuickSDKIOS:" + AppConfigList.Current);
         
		if (AppConfigList.Current.sdk_type==1)
		{
            UnityEngine.Debug.LogError("init QuickSDKIOS");
             // open_xianxing == 1 overwrites both statics before Initialize, so every later call
             // sees the new pair.
             if (AppConfigList.Current.open_xianxing == 1)
            {
                PRODUCT_CODE = "YOUR_PRODUCT_CODE";
                PRODUCT_KEY = "YOUR_PRODUCT_KEY";
            }
            // goName is passed to native code unchanged.
            Initialize (PRODUCT_CODE, PRODUCT_KEY, goName);
		}

        UnityEngine.Debug.LogError("init QuickSDKIOS");
    }

    public void reInitSDK()
    {
        // Uses the literal GameManager, the same value as QuickSDKMgr.GoName, in place of a
        // caller-supplied name.
        initSDK("GameManager");
    }

    /// <summary>
    /// 闪屏页面
    /// </summary>
    public void showSplash()
    {

    }

    public string getSid()
    {
        // No sdk_type check here: the native getter is called even when the SDK is off.
        return GetSid();
    }

    public string getSDKuid()
    {
        return GetSDKuid();
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void doLogin()
    {
        // With sdk_type other than 1, login does nothing.
        if (AppConfigList.Current.sdk_type == 1)
		{
			Login();
		}
    }

    public void doLogout(LogoutPurpose purpose = LogoutPurpose.Normal)
    {
        // purpose is not passed to native Logout.
        if (AppConfigList.Current.sdk_type == 1)
		{
			Logout ();
		}
    }

    /// <summary>
    /// 实际调用充值接口
    /// </summary>
    /// <param name="serverID"></param>
    /// <param name="serverName"></param>
    /// <param name="gameRoleName"></param>
    /// <param name="gameRoleID"></param>
    /// <param name="gameUserBalance"></param>
    /// <param name="vipLvel"></param>
    /// <param name="gameUserLevel"></param>
    /// <param name="partyName"></param>
    /// <param name="goodsID"></param>
    /// <param name="goodsName"></param>
    /// <param name="goodsDesc"></param>
    /// <param name="cpOrderID"></param>
    /// <param name="price"></param>
    /// <param name="count"></param>
    /// <param name="amount"></param>
    /// <param name="callbackUrl"></param>
    /// <param name="extrasParam"></param>
    /// <param name="quantifier"></param>
    public void doPay(string serverID, string serverName, string gameRoleName, string gameRoleID, string gameUserBalance, string vipLvel, string gameUserLevel, string partyName,
        string goodsID, string goodsName, string goodsDesc, string cpOrderID, float price, int count, float amount, 
        string callbackUrl, string extrasParam, string quantifier)
    {
		// serverID is not part of the native Pay signature, so it is dropped; the remaining
		// arguments keep their order.
		if (AppConfigList.Current.sdk_type==1)
		{
			Pay (serverName, gameRoleName, gameRoleID, gameUserBalance, vipLvel, gameUserLevel, partyName, 
				goodsID, goodsName, goodsDesc, cpOrderID, price, count, amount,
				callbackUrl, extrasParam, quantifier);
		}
    }

    public void doPay(GameRoleInfo roleInfo, OrderInfo orderInfo)
    {
        // Flattens the role and order objects into the overload above, so both paths share the
        // sdk_type gate.
        doPay(roleInfo.serverID,roleInfo.serverName,roleInfo.gameRoleName,roleInfo.gameRoleID,
        roleInfo.gameRoleBalance,roleInfo.vipLevel,roleInfo.gameUserLevel,roleInfo.partyName,
        orderInfo.goodsID,orderInfo.goodsName,orderInfo.goodsDesc,orderInfo.cpOrderID,orderInfo.price,
        orderInfo.count,orderInfo.amount,orderInfo.callbackUrl,orderInfo.extrasParams,orderInfo.quantifier);
    }

    /// <summary>
    /// 退出
    /// </summary>
    public void doQuit()
    {

    }

    /// <summary>
    /// 获取渠道区分码
    /// </summary>
    /// <returns>渠道区分码</returns>
    public int getChannelType()
    {
		if (AppConfigList.Current.sdk_type==1)
		{
			return GetCurrentChannelType ();
		}
        // Returns 0 when the SDK is off, unlike the -1 that QuickSDKMgr returns when it has no
        // wrapper.
        return 0;
    }

    public string getDeviceInfo()
    {
        // Native deviceModel is called only on an iOS player; elsewhere, such as the editor, an
        // empty string comes back and getMobileInfo then returns null.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return deviceModel();
        }
        return string.Empty;
    }

    public MobileInfo getMobileInfo()
    {
        // Expects at least three '#'-separated parts with a non-empty second part: "A#B#C" gives
        // brand A, model getIOSDeviceName("B") and OS version C, while "A##C" or "A#B" is logged
        // and yields null.
        string info = getDeviceInfo();
        Logger.err("ios mobile info: " + info);
        if (!string.IsNullOrEmpty(info))
        {
            string[] infoArray = info.split('#');
            if (infoArray == null || infoArray.Length < 3 || string.IsNullOrEmpty(infoArray[1]))
            {
                Logger.err("获取的设备信息错误");
                return null;
            }

            MobileInfo mInfo = new MobileInfo();
            mInfo.MobileBrand = infoArray[0];
            mInfo.MobileModel = DeviceDetector.getIOSDeviceName(infoArray[1]);
            mInfo.OSVesion = infoArray[2]; 
            // Screen size comes from Unity and UUID from the native GetIDFA call.
            mInfo.ScreenH = Screen.height;
            mInfo.ScreenW = Screen.width;
            mInfo.UUID = GetIDFA();
            return mInfo;
        }
        return null;
    }

    /// <summary>
    /// 移除logo界面
    /// </summary>
    public void removeLogoView()
    {
        
    }

    public  void setGameRoleInfo(string serverID, string serverName, string gameRoleName, string gameRoleID, 
        string gameUserBalance, string vipLvel, string gameUserLevel, string partyName,bool isNew)
    {
		// Native UpdateRoleInfo receives neither serverID nor isNew.
		if (AppConfigList.Current.sdk_type==1)
		{
			UpdateRoleInfo (serverName, gameRoleName, gameRoleID,gameUserBalance, vipLvel, gameUserLevel, partyName);
		}
    }

    public void setGameRoleInfo(GameRoleInfo info,bool isNew)
    {
        setGameRoleInfo(info.serverID, info.serverName, info.gameRoleName, info.gameRoleID,info.gameRoleBalance,
            info.vipLevel,info.gameUserLevel,info.partyName,isNew);
    }

    public void onExit()
    {

    }

    public void onPause()
    {
        if (AppConfigList.Current.sdk_type == 1)
		{
			Pause();
		}
    }
    public bool isLogin()
    {
        // Reports logged in without querying native code.
        return true;
    }

    public void addNotification(List<Data.Beans.t_notifyBean> extraList)
    {

        clearNotification();
        // Table entries come first, then any extra entries; a null extraList adds nothing.
        var fixedList = Data.Containers.GameDataManager.Instance.t_notifyContainer.getList();
        List<Data.Beans.t_notifyBean> mixList = new List<Data.Beans.t_notifyBean>();
        foreach (Data.Beans.t_notifyBean item in fixedList)
        {
            mixList.Add(item);
        }

        if (extraList != null)
        {
            mixList.AddRange(extraList);
        }

        foreach (Data.Beans.t_notifyBean item in mixList)
        {
            //excel表中读出来即可
            if (item.t_notify_time != null)
            {
                // Hour, minute and second of the computed time are passed to sendNotify, and the
                // day is expressed through offsetDay.
                DateTime notifyTime = TimeUtils.getNotifyTime(item.t_notify_time, item.t_id);
                int[] hmsTime = new int[] { notifyTime.Hour, notifyTime.Minute, notifyTime.Second };
                if (hmsTime == null || hmsTime.Length < 3)
                {
                    continue;
				}
				// offsetDay starts as the configured day count and may be reduced by the days
				// elapsed below.
				int offsetDay = item.t_day;
				// One PlayerPrefs key per notification ID, for example t_id 5 gives dayNotify_5;
				// it holds the first computed time as text.
				string uid = "dayNotify_" + item.t_id;
				string timekey = PlayerPrefs.GetString(uid, "");
                // A stored time is used only when t_is_const is 0 or more; otherwise a freshly
                // computed time replaces whatever was stored.
                if (!string.IsNullOrEmpty(timekey) && item.t_is_const >= 0)
                {
                    try
                    {
                        DateTime oldTime = DateTime.Parse(timekey);
                        DateTime curDate = DateTime.Now;
                        // Subtracts the difference in day-of-year: with stored day 101, today 100
                        // and t_day 3, offsetDay becomes 3 - (100 - 101) = 4.
                        offsetDay = offsetDay - (curDate.DayOfYear - oldTime.DayOfYear);
                        int res = DateTime.Compare(oldTime, curDate);
                        // A stored time at or before now skips the item, so only items whose
                        // stored time is still ahead are scheduled.
                        if (res <= 0)
                        {
                            continue;
                        }
                    }
                    catch (Exception)
                    {
                        // An unparseable stored time skips the item without rewriting it, so the
                        // item is skipped again on every later call.
                        Logger.err("转换本地存储时间错误" + timekey);
                        continue;
                    }
                }
                else
                {
                    DateTime oldTime = TimeUtils.getNotifyTime(item.t_notify_time, item.t_id);
                    // Stored in the default DateTime text format, which DateTime.Parse above reads
                    // back under the same culture settings.
                    PlayerPrefs.SetString(uid, oldTime.ToString());
                }
                // t_day -1 selects a repeating notification with offset 0; any other value is sent
                // as non-repeating with offsetDay.
                if (item.t_day == -1)
                {
                    sendNotify(hmsTime[0], hmsTime[1], hmsTime[2], item.t_content, true, 0);
                }
                else
                {
                    sendNotify(hmsTime[0], hmsTime[1], hmsTime[2], item.t_content, false, offsetDay);
                }
            }
        }
    }

    void sendWeekNotify(int hour, int min, int second, string content, int[] showDays)
    {
    }

    /// <summary>
    /// 单次通知以及间隔
    /// </summary>
    void sendNotify(int hour, int min, int second, string content, bool isRepeat = true, int offsetDay = 0)
    {
    }

    public void cancelNotifications(List<int> idList)
    {
    }

    public void clearNotification()
    {

    }

    public void showToolbar(TOOLBAR_POS pos)
    {
		// The TOOLBAR_POS value goes to native code as its integer.
		if (AppConfigList.Current.sdk_type==1)
		{
			ShowToolbar((int)pos);
		}
    }

    public void hideToolbar()
    {
		if (AppConfigList.Current.sdk_type==1)
		{
			HideToolbar ();
		}
    }

    public void updateApplication(string url, string appVersion)
    {

    }

    public CallFunRes enterUserCenter()
    {
		if (AppConfigList.Current.sdk_type == 1)
		{
	        // Native 0 means success; any other code, like an sdk_type other than 1, reports
	        // NotSupport.
	        int res = EnterUserCeneter();
	        if (res == 0)
	        {
	            return CallFunRes.Success;
	        }
	        return CallFunRes.NotSupport;
        }
        return CallFunRes.NotSupport;
    }

    public CallFunRes enterCustomerCenter()
    {
		if (AppConfigList.Current.sdk_type == 1)
		{
	        int res = EnterCustomerCenter();
	        if (res == 0)
	        {
	            return CallFunRes.Success;
	        }
	        return CallFunRes.NotSupport;
		}

		return CallFunRes.NotSupport;
    }

    public CallFunRes enterBBS()
    {
        // No native entry point is declared for this, so the result is NotSupport whatever
        // sdk_type is.
        return CallFunRes.NotSupport;
    }

    public string getMainDataCode()
    {
        return "";
    }

    public string getInternalStoragePath()
    {
        return "";
    }

	public void takeSave()
	{
	}
    
    public void copyToClipBoard(string content)
    {
    }
}
