/*
 * Queues language ids from ResComment messages and shows them one at a time in the PanelComment
 * popup. Showing is retried after a finished comment and after any window closes, with delays of
 * 0.3 and then 0.8. It happens only in the main game state with no popup or guide window open, and
 * only on iPhone or the Windows editor. Once the player shares, no more popups appear until clear
 * resets the flag.
 */
using System.Collections.Generic;
using UnityEngine;
using Renvoro;
using Message;
using GuildWar;

public class CommentService : BaseService<CommentService>
{
    bool   shared = false;
    List<int> ToLeadList = new List<int>();
    /// <summary>
    /// True while ids are queued and the player has not shared; checkPop shows nothing otherwise.
    /// </summary>
    bool       needLead {
        get {
            return ToLeadList.Count > 0 && !shared;
        }
    }

    public CommentService()
    {
        // The listener and window are registered only on these two platforms, and checkPop repeats
        // the same platform check.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)MessageId.EVENT_WINDOW_CLOSED, onWinClose);

            SingletonTemplate<WindowManager>.Singleton.registerWindows(new CommentWindow("PanelComment", "_Prefab/UIWindows/MainCity/"));
        }
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        shared    = false;
        if (null != ToLeadList) {
            ToLeadList.Clear();
        }
        
    }

    #region init
    public override void initService()
    {
        base.initService();
        addMsgReceiver<ResComment>(resComment);
    }
    #endregion

    #region 关闭pop后 还原弹评论
    void onWinClose(BaseEvent evt)
    {
        CoroutineManager.Singleton.delayedCall(0.3f, checkMainPop);
    }

    void checkMainPop()
    {
        if (SingletonBehaviour<Main>.Singleton.getCurrentState() == Main.EnumGameState.Main
            && !SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Popup)) {
            checkComment();
        }
    }

    #endregion

    void resComment(RMessage msg) {
        var res = msg.deserialize<ResComment>();
        // Ids are appended, so they are shown in arrival order, one per popup.
        ToLeadList.Add(res.languageId);
    }

    public void reqFinishComment()
    {
        ReqFinishComment req = new ReqFinishComment();
        sendMessage(req);

        checkComment();
    }

    /// <summary>
    /// √√/不分享 按钮 的响应
    /// </summary>
    public void onCommentShare() {
        
        string packName = "";
        
        Application.OpenURL(packName);
        // Emptying the queue and setting shared stops every later popup until clear runs.
        ToLeadList.Clear();
        shared = true;
        reqFinishComment();
    }

    /// <summary>
    /// 检查要发送的评论
    /// </summary>
    public void checkComment()
    {
        CoroutineManager.Singleton.delayedCall(0.8f, checkPop);
    }

    void checkPop()
    {
        if (SingletonTemplate<WindowManager>.Singleton.hasWindowOnLayer(UILayer.Guide)) {
            return;
        }

        if (!needLead) {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen("PanelComment")) {
                var langId = ToLeadList[0];
                // The id is removed from the queue before the window opens, so each id is shown
                // once.
                ToLeadList.RemoveAt(0);
                SingletonTemplate<WindowManager>.Singleton.open("PanelComment", langId,UILayout.Center,UILayer.Popup);
            }
        }
    }
}
