/*
 * Client-side state for the mall. It sends buy and info requests to the server. As responses
 * arrive, it replaces its gift and merchandise lists, updates the new-item badge counts and raises
 * global events so listeners can refresh. initService registers the message receivers, and it runs
 * again whenever global event 101209 or 101210 fires, which also resets VIP data and both lists.
 * clear empties the lists and drops the VIP object, and the VIP getter then rebuilds a default
 * one. A mall info request carries a one-shot callback that fires once the matching response has
 * filled both lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Message;

public class MallService : BaseService<MallService>
{
    public bool havePayed { get; private set; }

    /// <summary>
    /// Per-character VIP limits and feature switches. A fresh instance holds the field defaults: 10
    /// for PhysicalCeiling and PracticeCeiling, 3 for BMarketRefreshTimes and DungeonCeilling, 0
    /// for every other number and false for every flag.
    /// </summary>
    public class VIPAbility
    {
        public int PhysicalCeiling = 10;
        public int PracticeCeiling = 10;
        public int Level;
        public int Experience;
        public int PropsBagCapacity;
        public bool PentaCaptureEnabled;
        public bool PentaSweptEnabled;
        public bool FreeChat;
        public bool OneKeyStrengthEnabled;
        public int TeamMissionCount;
        public int DiamondLingwuCount;
        public int CaptureUnlockLevel;
        public int EquipWakeDiamondTime;		// 钻石唤醒装备折扣, 10表示1折使用钻石唤醒		
        public int MentorBattleCount;       // 师门战斗带宠物数量
        public int MentorBattleTotalCount;  // 师门战斗总宠物数量
        public int BMarketRefreshTimes = 3;
        public int HomeLandCount;       //家园等级上限
        public int DungeonCeilling = 3;
        public int JinbibenRate;//金币
        public int XilianbenRate;//洗练
        public int XiulianbenRate;//修炼
        public int QilingbenRate;//器灵
        public int ZhenbaogeRefreshTimes;//珍宝阁刷新次数
    }

    private VIPAbility _vip;
    /// <summary>
    /// Never returns null. After clear sets the backing field to null, the next read logs an error
    /// and stores a default VIPAbility, so callers see default limits until initService replaces
    /// it.
    /// </summary>
    public VIPAbility VIP
    {
        get
        {
            if (_vip == null)
            {
                Debug.LogError("切换角色后 vip 对象 为null ");
                _vip = new VIPAbility();
            }
            return _vip;
        }
        private set { _vip = value; }
    }
    public int newItemNum { get; private set; }

    public int newVIPGiftNum { get; private set; }
    public int newPayItemNum { get; private set; }
    public int newAllNum { get; private set; }

    public bool giftChecked { get; private set; }
    public List<MallItemInfo> MerchandiseList { get; private set; }
    public List<MallItemInfo> VipGiftList { get; private set; }

    /// <summary>
    /// Both events 101209 and 101210 are routed to reInitService, which rebuilds the service state
    /// through initService.
    /// </summary>
    public MallService()
    {
        VIP = new VIPAbility();
        VipGiftList = new List<MallItemInfo>();
        MerchandiseList = new List<MallItemInfo>();
        GlobalED.Singleton.ED.removeListener(101209, reInitService);
        GlobalED.Singleton.ED.removeListener(101210, reInitService);
        GlobalED.Singleton.ED.addListener(101209, reInitService);
        GlobalED.Singleton.ED.addListener(101210, reInitService);
    }

    /// <summary>
    /// Empties both lists in place and nulls VIP. The list objects stay the same, so references
    /// held elsewhere now see them empty. VIP is recreated lazily by its getter.
    /// </summary>
    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (MerchandiseList != null)
        {
            MerchandiseList.Clear();
        }

        if (VipGiftList != null)
        {
            VipGiftList.Clear();
        }

        VIP = null;
    }

    private int GetCaptureNulockLv()
    {
        var lockLv = 0;
        return lockLv;
    }

    private void reInitService(BaseEvent evt)
    {
        initService();
    }

    /// <summary>
    /// Resets VIP to defaults and empties both lists, then re-registers the four message handlers.
    /// Each handler is removed before it is added, so a repeated call from reInitService
    /// re-registers it rather than adding another copy.
    /// </summary>
    public override void initService()
    {
        base.initService();
        VIP = new VIPAbility();
        VipGiftList.Clear();
        MerchandiseList.Clear();
        removeMsgReceiver<ResBuyGift>(resBuyGift);
        removeMsgReceiver<ResMallInfo>(resMallInfo);
        removeMsgReceiver<ResLabelInfo>(resLabelInfo);
        removeMsgReceiver<ResBuyMerchandise>(resBuyMerchandise);
        addMsgReceiver<ResBuyGift>(resBuyGift);
        addMsgReceiver<ResMallInfo>(resMallInfo);
        addMsgReceiver<ResLabelInfo>(resLabelInfo);
        addMsgReceiver<ResBuyMerchandise>(resBuyMerchandise);
    }

    /// <summary>
    /// Tells the server the new items have been seen and clears the local badge at once, without
    /// waiting for a reply, then raises event 101080. Example: newAllNum 7 and newItemNum 3 become
    /// 4 and 0.
    /// </summary>
    public void clearItemLabel()
    {
        var msg = new ReqCheckItem();
        sendMessage(msg);
        newAllNum -= newItemNum;
        newItemNum = 0;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101080, null);
    }

    /// <summary>
    /// Overwrites all five badge values from the server, then raises 101080 followed by 101079.
    /// newPayItemNum and newVIPGiftNum are read from the response fields newPayNum and
    /// newVIPGIftNum.
    /// </summary>
    private void resLabelInfo(RMessage msg)
    {
        var response = msg.deserialize<ResLabelInfo>();
        giftChecked = response.giftChecked;
        newItemNum = response.newItemNum;
        newAllNum = response.newAllNum;
        newPayItemNum = response.newPayNum;
        newVIPGiftNum = response.newVIPGIftNum;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101080, null);
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101079, null);
    }

    /// <summary>
    /// The purchase response carries the whole merchandise list, which replaces the current one.
    /// Event 101078 is raised with argument 2 here, where resBuyGift uses 1.
    /// </summary>
    private void resBuyMerchandise(RMessage msg)
    {
        var response = msg.deserialize<ResBuyMerchandise>();
        MerchandiseList = response.merchandises;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101078, 2);
    }

    private void resBuyGift(RMessage msg)
    {
        var response = msg.deserialize<ResBuyGift>();
        VipGiftList = response.gifts;
        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101078, 1);
    }

    public void reqBuyGift(int id)
    {
        var msg = new ReqBuyGift();
        msg.id = id;
        sendMessage(msg);
    }

    /// <summary>
    /// num goes into the request's count field. The updated list comes back later through
    /// resBuyMerchandise.
    /// </summary>
    public void reqBuyMerchandise(int id, int num)
    {
        var msg = new ReqBuyMerchandise();
        msg.id = id;
        msg.count = num;
        sendMessage(msg);
    }


    /// <summary>
    /// Holds one pending callback. A second reqMallInfo before the response arrives replaces the
    /// first, so only the latest caller is notified.
    /// </summary>
    private Action mallInfoCallback;

    public void reqMallInfo(Action callback)
    {
        mallInfoCallback = callback;
        var msg = new ReqMallInfo();
        sendMessage(msg);
    }

    /// <summary>
    /// Replaces both lists with the response's lists, then invokes and clears the pending callback,
    /// so it runs at most once per request.
    /// </summary>
    private void resMallInfo(RMessage msg)
    {
        var response = msg.deserialize<ResMallInfo>();
        VipGiftList = response.gifts;
        MerchandiseList = response.merchandises;

        if (mallInfoCallback != null)
        {
            mallInfoCallback();
        }
        mallInfoCallback = null;
    }

    /// <summary>
    /// Sends nothing once resLabelInfo has stored giftChecked as true. giftChecked starts false, so
    /// the first call on a new instance always sends.
    /// </summary>
    public void reqCheckGift()
    {
        if (!giftChecked)
        {
            var msg = new ReqCheckGift();
            sendMessage(msg);
        }
    }

    /// <summary>
    /// Indexes the gift list directly by level, so level 0 gets the first entry. A level equal to
    /// or beyond the list length returns null, and a negative level makes the indexer throw.
    /// </summary>
    public MallItemInfo getVIPLevelGift(int level)
    {
        if (level < VipGiftList.Count)
        {
            return VipGiftList[level];
        }
        return null;
    }

    public void reqMallCompoundInfo()
    {
        var msg = new ReqMallCompoundInfo();
        sendMessage(msg);
    }
}
