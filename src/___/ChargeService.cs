/*
 * Runs the recharge flow against the server. It fetches the list of purchasable items, asks the
 * server to create an order for a chosen item, forwards order data to the payment SDK, and reports
 * a failed purchase. The constructor subscribes reInitService to events 101209 and 101210, so
 * those events clear payList and re-register the reply handlers. base.initService also hooks clear
 * to the same events. buyingItemId links reqRechargeToGame to a later reqChargeFaild. payCallback
 * links reqPayItem to the next ResPayItem reply.
 */
using System;
using System.Collections.Generic;

using Message;

using UnityEngine;


public class ChargeService : BaseService<ChargeService>
{
    public List<payItem> payList
    {
        get;
        private set;
    }

	/// <summary>
	/// Starts at 0, is set to the goods id by reqRechargeToGame, and becomes -1 once a failure has
	/// been reported.
	/// </summary>
	public int buyingItemId
	{
		get;
		private set;
	}
    /// <summary>
    /// The pay callback.
    /// </summary>
    private Action payCallback;
    public ChargeService()
    {
        payList = new List<payItem>();

        // Registered in the constructor, so the subscription exists as soon as the singleton is
        // created, before initService is first called.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101209, reInitService);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101210, reInitService);

    }
    private void reInitService(BaseEvent evt)
    {
        initService();
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        if (payList != null)
        {
            payList.Clear();
        }
    }

    public override void initService()
    {
        base.initService();
        payList.Clear();

        // Removing before adding keeps a single handler per reply type when initService runs again
        // on those events.
        removeMsgReceiver<ResPayItem>(resPayItem);
        removeMsgReceiver<ResRechargeToClient>(resRechargeToClient);
        removeMsgReceiver<ResRechargeSuccess>(resRechargeSuccess);
        
        addMsgReceiver<ResPayItem>(resPayItem);
        addMsgReceiver<ResRechargeToClient>(resRechargeToClient);
        addMsgReceiver<ResRechargeSuccess>(resRechargeSuccess);
    }

    public void reqPayItem(Action callback)
    {
        payCallback = callback;
        ReqPayItem msg = new ReqPayItem();
        sendMessage(msg);
    }
    /// <summary>
    /// 接收充值信息列表 01001340
    /// </summary>
    /// <param name="msg"></param>
    private void resPayItem(RMessage msg)
    {
		

        ResPayItem res = RMessageExtension.deserialize<ResPayItem>(msg);
        // Replaces the list object rather than copying into it, so code that held the previous
        // payList reference keeps the old items.
        payList = res.payList;

		SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(101213);

        if (payCallback != null)
        {
            payCallback();
        }
        // Cleared after the call, so each reqPayItem callback fires at most once; a reply with no
        // pending request only updates the list and raises 101213.
        payCallback = null;
    }
    // 求充值到游戏01001342
    public void reqRechargeToGame(int goodsID)
    {

        ReqRechargeToGame msg = new ReqRechargeToGame();
        msg.goodsId = goodsID;
        sendMessage(msg);

		buyingItemId = goodsID;
		Logger.err("goods id is : " + goodsID);
    }

	public void reqChargeFaild()
    {
		// Sends a failure report only when a purchase id greater than 0 is recorded. Setting it to
		// -1 means a second call sends nothing until another recharge request is made.
		if (buyingItemId > 0)
		{
			ReqChargeFailed msg = new ReqChargeFailed();
			msg.payId = buyingItemId;
			sendMessage(msg);
			buyingItemId = -1;
		}
    }

    /// <summary>
    /// 充值到游戏 01001344  充值成功
    /// </summary>
    /// <param name="msg"></param>
    private void resRechargeToClient(RMessage msg)
    {
        Logger.err("resRechargeToClient call back");
        ResRechargeToClient res = RMessageExtension.deserialize<ResRechargeToClient>(msg);
        if (res.result)
        {
            int payType = -1;
            if ( payType <= 0 || payType > 2)
            {
                Logger.err("请在真机上调用支付SDK");
            }
            else
            {
                GameRoleInfo gameRoleInfo = new GameRoleInfo();
                gameRoleInfo.serverID = ServerList.CurrentServer.ServerId + string.Empty;
                gameRoleInfo.serverName = ServerList.CurrentServer.ServerName;
                gameRoleInfo.gameRoleName = SingletonTemplate<CharacterService>.Singleton.mName;
                gameRoleInfo.gameRoleID = SingletonTemplate<CharacterService>.Singleton.mRoleId + string.Empty;
                gameRoleInfo.gameUserLevel = SingletonTemplate<CharacterService>.Singleton.Level + string.Empty;
                gameRoleInfo.vipLevel = SingletonTemplate<MallService>.Singleton.VIP.Level + string.Empty;
                gameRoleInfo.gameRoleBalance = SingletonTemplate<CharacterService>.Singleton.mDiamond + string.Empty;
                gameRoleInfo.partyName = BeanFactory.getLanguageContent (Convert.ToInt16(StrFixedLanguage.lang_20057));

                Logger.err( "C#: " + gameRoleInfo.serverName + "#" + gameRoleInfo.gameRoleName + "#" + gameRoleInfo.gameRoleID + "#" + gameRoleInfo.gameUserLevel + "#" + gameRoleInfo.vipLevel + "#" + gameRoleInfo.gameRoleBalance + "#" + gameRoleInfo.partyName );

                OrderInfo orderInfo = new OrderInfo();

                orderInfo.cpOrderID = res.cpOrderId;
                orderInfo.goodsName = res.goodsName;
                orderInfo.goodsDesc = res.goodsDesc;
                orderInfo.goodsID = res.goodsId + string.Empty;
                orderInfo.count = res.count;
                // Server prices are scaled by 0.1 for the SDK order; a price of 60 becomes 6.0,
                // and the total is scaled the same way.
                orderInfo.price = res.price * 0.1f;
                orderInfo.amount = res.totalPrice * 0.1f;
                orderInfo.extrasParams = res.extrasParams;
                orderInfo.quantifier = res.quantifier;

                Logger.err("res.callbackUrl: " + res.callbackUrl);

                // The callback URL is the http scheme, the current server URL, the server's
                // callback path and payType appended as text.
                string url = "http://" + ServerList.CurrentServer.ServerUrl + res.callbackUrl + payType;

                orderInfo.callbackUrl = url;
                Logger.err("Pay Url is : " + orderInfo.callbackUrl);

                Logger.err("C#: " + orderInfo.cpOrderID + "#" + orderInfo.goodsName + "#" + orderInfo.goodsDesc + "#" + orderInfo.goodsID + "#" + orderInfo.count + "#" + orderInfo.price + "#" + orderInfo.amount + "#" + orderInfo.extrasParams + "#" + orderInfo.quantifier);
                // 在真正调用sdk充值时调用等待遮罩
                ConnectingService.show(true, true);
                SingletonTemplate<QuickSDKMgr>.Singleton.doPay(gameRoleInfo, orderInfo);
            }
        }
        else
        {
            Logger.err("购买条件不足");
        }
    }

    /// <summary>
    /// 充值到游戏 01001344  
    /// </summary>
    /// <param name="msg"></param>
    private void resRechargeSuccess(RMessage msg)
    {
        ResRechargeSuccess res = RMessageExtension.deserialize<ResRechargeSuccess>(msg);
    }
}
