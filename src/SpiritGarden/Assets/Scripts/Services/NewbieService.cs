/*
 * Keeps the newbie-guide state sent by the server: whether guides are open and which guide ids are
 * finished. It uses that state to decide whether a guide still needs to run. resNewbieInfo stores
 * the state, shows or hides the guide UI layer and broadcasts the current guide ids as event
 * 5000001. Finishing a guide goes to one of two requests depending on the id's size, and tutorial
 * gifts use a one-shot callback. Events 101209 and 101210 clear both lists, reset GuideMgr and
 * re-register the message handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Message;

public class NewbieService : BaseService<NewbieService>
{
    public bool isGuideOpen { get; private set; }

    private Action reqTutorialGiftCB;

    public List<int> giftList = new List<int>();
    public int curGiftID;

    /// <summary>
    /// Finished guide ids. resNewbieInfo replaces this list whole, and reqTSFinishGuide appends to
    /// it locally.
    /// </summary>
    List<int> finishList = new List<int>();

    /// <summary>
    /// Only the reinit events are hooked here; the message handlers are registered in initService.
    /// </summary>
    public NewbieService()
    {
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101209, reInitService);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101210, reInitService);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (finishList != null)
        {
            finishList.Clear();
        }

        if (giftList != null)
        {
            giftList.Clear();
        }
    }

    // 该引导是否已完成
    public bool isIdFinished(int guideId)
    {
        // A plain membership test, so an empty list reports every id as unfinished.
        return finishList.Contains(guideId);
    }

    // 该引导是否需要引导
    public bool isIdNeedGuide(int guideId)
    {
        // All three conditions must hold: the server opened guides, GuideMgr is enabled, and the
        // id is not in finishList. isGuideOpen stays false until resNewbieInfo arrives, so before
        // then no id needs a guide.
        if (isGuideOpen && SingletonTemplate<GuideMgr>.Singleton.enabled && !isIdFinished(guideId))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears both lists and resets GuideMgr before re-registering handlers, so isIdFinished
    /// reports false for every id until fresh data arrives.
    /// </summary>
    private void reInitService(BaseEvent evt)
    {
        finishList.Clear();
        giftList.Clear();
        SingletonTemplate<GuideMgr>.Singleton.reset();

        initService();
    }

    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResNewbieInfo>(resNewbieInfo);
        removeMsgReceiver<ResTutorialListGift>(resTutorialListGift);
        removeMsgReceiver<ResTutorialGift>(resTutorialGift);

        addMsgReceiver<ResNewbieInfo>(resNewbieInfo);
        addMsgReceiver<ResTutorialListGift>(resTutorialListGift);
        addMsgReceiver<ResTutorialGift>(resTutorialGift);
    }

    public void reqNewbieInfo()
    {
        var msg = new ReqNewbieInfo();
        sendMessage(msg);
    }

    private void resNewbieInfo(RMessage msg)
    {
        var response = msg.deserialize<ResNewbieInfo>();

        // The server sends the flag as an int, and only 1 counts as open.
        isGuideOpen = response.isGuideOpen == 1;
        // The response's list object becomes finishList itself, so later reqTSFinishGuide calls
        // append to it.
        finishList = response.finishIds;

        var guideRoot = SingletonTemplate<WindowManager>.Singleton.getPanel(UILayer.Guide);
        if(!isGuideOpen)
        {
            // 服务器未开启新手引导 -->关闭新手引导层级
            SingletonTemplate<GuideMgr>.Singleton.reset();

            if (guideRoot != null)
            {
                guideRoot.gameObject.SetActive(false);
            }
            Logger.log("服务器未开启新手引导, 关闭新手引导层级");
        }
        else
        {
            // 开启新手引导 -->打开新手引导层级
            if (guideRoot != null)
            {
                guideRoot.gameObject.SetActive(true);
            }
            // 获取引导id列表的打印值
            var ids = string.Empty;
		    foreach (var t in response.currGuideIds)
		    {
			    ids += (t + ",");
		    }
            Logger.log("服务器新手引导: " + ids);
        }

        // Raised in both branches, so listeners receive the current guide ids even when guides are
        // closed.
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000001, response.currGuideIds);
    }

    // 完成 引导id
    public void reqFinishGuide(int idFinish, int idOpen)
    {
        // Ids of 10000 and above take a separate path. A finished id of 10000 or more is sent
        // alone via reqTSFinishGuide. Otherwise, an open id of 10000 or more cancels the request.
        // Examples: (10002, 5) sends only the TS request, (3, 10001) sends nothing, and (3, 4)
        // sends ReqFinishGuide with both ids. Ids of 0 or less are still sent but not logged.
        if (idFinish >= 10000)
        {
            reqTSFinishGuide(idFinish);
            return;
        }

        if (idOpen >= 10000)
        {
            return;
        }

        var msg = new ReqFinishGuide();
        msg.finishId = idFinish;
        msg.openId = idOpen;
        sendMessage(msg);

        if (idFinish > 0)
        {
            Debug.Log("保存到服务器 完成引导id：" + idFinish);
        }
        if (idOpen > 0)
        {
            Debug.Log("保存到服务器 打开引导id：" + idOpen);
        }
    }

    /// <summary>
    /// Unlike ReqFinishGuide, this adds the id to finishList immediately, so isIdFinished is true
    /// for it before the server answers.
    /// </summary>
    public void reqTSFinishGuide(int id)
    {
        var msg = new ReqFinishTSGuide();
        msg.guideId = id;
        finishList.Add(id);
        sendMessage(msg);
    }
    ////////////////////////////////////////领取赠礼//////////////////////////////////////////////////
    public void reqTutorialGift(Action callback,int giftId)
    {
        reqTutorialGiftCB = callback;
        var msg = new ReqTutorialGift();
        msg.giftId = giftId;
        sendMessage(msg);
    }

    /// <summary>
    /// Replaces giftList with the server's list; no event is raised here.
    /// </summary>
    public void resTutorialListGift(RMessage msg)
    {
        var response = msg.deserialize<ResTutorialListGift>();
        giftList = response.giftList;


    }

    /// <summary>
    /// Stores the current gift id before running the callback, so the callback can read curGiftID.
    /// </summary>
    public void resTutorialGift(RMessage msg)
    {
        var response = msg.deserialize<ResTutorialGift>();
        curGiftID = response.currentGiftId;
        if (reqTutorialGiftCB != null)
        {
            reqTutorialGiftCB();
        }
        reqTutorialGiftCB = null;
    }
}
