/*
 * Holds UserID, PhoneNum and QQ values and exposes sharing, registration and tracking methods
 * whose bodies are all empty. isWeiXinInstall always returns false and getWXAppInstallUrl returns
 * a fixed string.
 */
using Common;

using UnityEngine;

public class WXSDKMgr : SingletonTemplate<WXSDKMgr>
{
    public string UserID;
    public static string PhoneNum;
    public static string QQ;

    bool mIsRegister = false;

    public void weiXinRegisterAPP()
    {
    }

    public void shareTxtToSNS(string msg)
    {
    }

    public bool isWeiXinInstall()
    {
        return false;
    }

    public string getWXAppInstallUrl()
    {
        return "www.qq.com";
    }

    public void ShareImage()
    {
    }

    public void changeScene(int id)
    {
    }

    public void ShareLinkContent(string title, string desc, string img, string url)
    {
    }

	public void OnTalkingDataPay(string orderId , int amount , string currentcy , string payType )
	{ 

	}

	public void TalkingDataInit()
	{
    }

	public void TalkingDataRegister()
	{ 

	}
}
