/*
 * Handles the reply of a login-log web request: the completion handler reads the response text,
 * parses it as LoginLogList JSON and raises the LoginLogDownLoader global event. The timeout
 * handler ends the shared web download and logs; the failure handler only logs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginLogDownLoader : SingletonTemplate<LoginLogDownLoader>
{
    string dd = "app?uid=";
    float mTimeout = 5f;

    public void startDownloadLoginLog(string id) 
    {
    }

    void onDownloadCmp(WWW www) 
    {
        string wwwStr = WWWLoaderURL.getWWWText(www);
        if (string.IsNullOrEmpty(wwwStr))
        {
            Debug.LogError("下载版本列表失败，请确认网络连接正常！");
            return;
        }
        LoginLogList LoginLogListData = JsonUtility.FromJson<LoginLogList>(wwwStr);
        if (LoginLogListData == null)
        {
            Debug.LogError("解析登陆日志失败！！");
            return;
        }

        GlobalED.dispatchEvent(EventId.LoginLogDownLoader, null);

    }

    void onServerListTimeout()
    {
        WebDownloadUtils.finishDownload();
        Logger.err("登陆日志下载超时!");
    }

    void onServerListFailed()
    {
        Logger.err("登陆日志下载失败!");
    }



}
