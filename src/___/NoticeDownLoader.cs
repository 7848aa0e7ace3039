/*
 * Downloads the announcement text from the notice URL that the server list provides, with a 20
 * second timeout. On success the text is stored through Main.setNotice and the announceDownSuc
 * event is raised. Timeout and failure only write a debug log.
 */
using UnityEngine;

public class NoticeDownLoader : SingletonTemplate<NoticeDownLoader>
{

    private bool mLoadedGame = false;

    public void startDownLoad()
    {
        // Requests are sent only while mLoadedGame is false.
        if (!mLoadedGame)
		{
            string url = SingletonEx<CommonCtr>.instance.Model.getServerList().getNoticeUrl();
			Debug.LogWarning("notice url is : " + url);

			SingletonTemplate<WWWLoaderURL>.Singleton.addRequest(SingletonEx<CommonCtr>.instance.Model.getServerList().getNoticeUrl()
                , 20f, onNoticeCmp, onNoticeTimeout, onNoticeFailed,
                "_Update");
        }
    }

    /// <summary>
    /// 请求成功
    /// </summary>
    /// <param name="www"></param>
    private void onNoticeCmp(WWW www)
    {
        string str = WWWLoaderURL.getWWWText(www);
        Main.Singleton.setNotice(str);
        GlobalED.dispatchEvent(EventId.announceDownSuc);//发送更新信息
    }

    /// <summary>
    /// 请求超时
    /// </summary>
    private void onNoticeTimeout()
    {
        Logger.dbg("无法下载公告--异常");
    }

    /// <summary>
    /// 请求失败
    /// </summary>
    private void onNoticeFailed()
    {
        Logger.dbg("无法下载公告--异常");
    }
}
