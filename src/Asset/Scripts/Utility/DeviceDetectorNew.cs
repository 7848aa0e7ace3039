using UnityEngine;
#if UNITY_IPHONE
using System.Runtime.InteropServices;
#endif
using Data.Beans;
using Data.Containers;
using System;
public class DeviceDetector
{
    public enum DeviceLevel
    {
        WhiteList = 0,
        Normal = 1,
        BlackList = 2
    }

    /*
    <device_%d>
        <t_device_name>%s</t_device_name> 机型名
        <t_type>%d</t_type> 机型级别 DeviceLevel
    </device_%d>
    
     */
    public static DeviceLevel CurDeviceLevel = DeviceLevel.Normal;
    public static string ResolutionInfo = "Mobile Info: ";

    /// <summary>
    /// 
    /// 传入通过内置的机型表检测出来，对应该说机型应该有的等级
    ///  </summary>
    /// <returns></returns>
    public static DeviceLevel getDeviceLevel()
    {

        MobileInfo mobileInfo = QuickSDKMgr.Singleton.getMobileInfo();

        if (mobileInfo != null)
        {
            string deviceName = mobileInfo.MobileModel;

            deviceName = deviceName.ToLower();
            Logger.err("device name is : " + deviceName);

            //获取列表
            var deviceDatas = GameDataManager.Instance.t_deviceContainer.getList();

            //检测机型
            string curDeviceName = null;
            foreach (t_deviceBean deviceData in deviceDatas)
            {
                if (!string.IsNullOrEmpty(deviceData.t_device_name))
                {
                    curDeviceName = deviceData.t_device_name.ToLower();
                    if (deviceName.Contains(curDeviceName))
                    {
                        CurDeviceLevel = (DeviceLevel)Enum.Parse(typeof(DeviceLevel), deviceData.t_type + string.Empty, true);
                        return CurDeviceLevel;
                    }
                }
            }

            //如果机型既不在白名单中，也不在黑名单中，那么就是默认机型


        }

        //不在表中的都是一般机型

        return DeviceLevel.Normal;
    }


    private static void resetResolutionForNormal(MobileInfo info)
    {
        Logger.err("change resolution");
        if (info == null)
        {
            if (info.ScreenW > 960)
            {
                Screen.SetResolution(Convert.ToInt32(info.ScreenW * 0.5f), Convert.ToInt32(info.ScreenH * 0.5f), true);
            }
            return;
        }
        if ((info.ScreenW <= 800 || info.ScreenH <= 480))
        {
            Screen.SetResolution(Convert.ToInt32(info.ScreenW * 0.6f), Convert.ToInt32(info.ScreenH * 0.6f), true);
            ResolutionInfo += Convert.ToInt32(info.ScreenW * 0.6f) + "_" + Convert.ToInt32(info.ScreenH * 0.6f);

            Logger.err("resolution : " + ResolutionInfo);
        }
        else if ((info.ScreenW >= 1300 || info.ScreenH >= 850))
        {
            Screen.SetResolution(Convert.ToInt32(info.ScreenW * 0.5f), Convert.ToInt32(info.ScreenH * 0.5f), true);
            ResolutionInfo += Convert.ToInt32(info.ScreenW * 0.5f) + "_" + Convert.ToInt32(info.ScreenH * 0.5f);
            Logger.err("resolution : " + ResolutionInfo);
        }
    }
    private static void resetResolutionForBlack(MobileInfo info, bool force = false)
    {
        Logger.err("change resolution");
        if (info == null)
        {
            return;
        }

        Screen.SetResolution(Convert.ToInt32(info.ScreenW * 0.667f), Convert.ToInt32(info.ScreenH * 0.667f), true);
        ResolutionInfo += Convert.ToInt32(info.ScreenW * 0.667f) + "_" + Convert.ToInt32(info.ScreenH * 0.667f);
        Logger.err("resolution : " + ResolutionInfo);

    }

    /// <summary>
    /// 通过此函数将 sysinfor.machine 转换成对应的设备型号。
    /// </summary>
    /// <param name="deviceInfo"></param>
    /// <returns>返回对应设备的型号</returns>
    public static string getIOSDeviceName(string deviceInfo){
		if (deviceInfo.Contains("i386")) return "Simulator";
		
		if (deviceInfo.Contains("iPhone1,1")) return "iPhone1G";
		if (deviceInfo.Contains("iPhone1,2")) return "iPhone3G";
		if (deviceInfo.Contains("iPhone2,1")) return "iPhone3GS";
		if (deviceInfo.Contains("iPhone3,1")) return "iPhone4";
		if (deviceInfo.Contains("iPhone3,2")) return "iPhone4";
		if (deviceInfo.Contains("iPhone3,3")) return "iPhone4";
		if (deviceInfo.Contains("iPhone4,1")) return "iPhone4S";
		if (deviceInfo.Contains("iPhone5,1")) return "iPhone5";
		if (deviceInfo.Contains("iPhone5,2")) return "iPhone5";
		if (deviceInfo.Contains("iPhone5,3")) return "iPhone5c";
		if (deviceInfo.Contains("iPhone5,4")) return "iPhone5c";
		if (deviceInfo.Contains("iPhone6,1")) return "iPhone5s";
		if (deviceInfo.Contains("iPhone6,2")) return "iPhone5s";
		if (deviceInfo.Contains("iPhone7,2")) return "iPhone6";
		if (deviceInfo.Contains("iPhone7,1")) return "iPhone6p";
		
		if (deviceInfo.Contains("iPod1,1"))  return "iPod1stGen";
		if (deviceInfo.Contains("iPod2,1"))  return "iPod2ndGen";
		if (deviceInfo.Contains("iPod3,1"))  return "iPod3rdGen";
		if (deviceInfo.Contains("iPod4,1"))  return "iPod4thGen";
		
		if (deviceInfo.Contains("iPad1,1"))  return "iPadWiFi";
		if (deviceInfo.Contains("iPad1,2"))  return "iPad3G";
		if (deviceInfo.Contains("iPad2,1"))  return "iPad2";
		if (deviceInfo.Contains("iPad2,2"))  return "iPad2";
		if (deviceInfo.Contains("iPad2,3"))  return "iPad2";
		if (deviceInfo.Contains("iPad2,4"))  return "iPad2";
		if (deviceInfo.Contains("iPad2,5"))  return "iPad mini 1G";
		if (deviceInfo.Contains("iPad2,6"))  return "iPad mini 1G";
		if (deviceInfo.Contains("iPad2,7"))  return "iPad mini 1G";
		if (deviceInfo.Contains("iPad3,1"))  return "iPad3";
		if (deviceInfo.Contains("iPad3,2"))  return "iPad3";
		if (deviceInfo.Contains("iPad3,3"))  return "iPad3";
		if (deviceInfo.Contains("iPad3,4"))  return "iPad4";
		if (deviceInfo.Contains("iPad3,5"))  return "iPad4";
		if (deviceInfo.Contains("iPad3,6"))  return "iPad4";
		if (deviceInfo.Contains("iPad4,1"))  return "iPad Air";
		if (deviceInfo.Contains("iPad4,2"))  return "iPad Air";
		if (deviceInfo.Contains("iPad4,3"))  return "iPad Air";
		if (deviceInfo.Contains("iPad4,4"))  return "iPad mini 2";
		if (deviceInfo.Contains("iPad4,5"))  return "iPad mini 2";
		if (deviceInfo.Contains("iPad4,6"))  return "iPad mini 2";
		if (deviceInfo.Contains("iPad4,7"))  return "iPad mini 3";
		if (deviceInfo.Contains("iPad4,8"))  return "iPad mini 3";
		if (deviceInfo.Contains("iPad4,9"))  return "iPad mini 3";
		if (deviceInfo.Contains("iPad5,3"))  return "iPad Air 2";
		if (deviceInfo.Contains("iPad5,4"))  return "iPad Air 2";
		
		return "";
	}

}
