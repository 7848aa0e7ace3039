/*
 * Drives the player detail popup. openPowerDetailView sends ReqPowerDetail, and resPowerDetail
 * stores the reply in the shared PowerDetailModel and pushes the detail scene. PowerDetailView
 * reads that model and registers itself in view. The appoint, abdicate and blacklist requests are
 * sent on behalf of the view and the job panel, and a blacklist-change event redraws an open view.
 * Model is created on first read and replaced when the view closes, so each opening starts from a
 * fresh model.
 */
using Message;
using System;
using UnityEngine.Events;

public class PowerDetailCtr : Controller<PowerDetailCtr>
{
    private PowerDetailModel _model;
    public PowerDetailView view;

    public void closeView(UnityAction action = null)
    {
        if ((this.view != null) && (this.view.RootObject != null))
        {
            this.view.CloseCurView(action);
        }
    }

    /// <summary>
    /// Listener for onBlackListChanged, registered in initService. It redraws only while a loaded
    /// view exists.
    /// </summary>
    private void blackChanged(BaseEvent evt = null)
    {
        if ((this.view != null) && (this.view.RootObject != null))
        {
            this.view.displayDetailData();
        }
    }

    public override void initService()
    {
        base.initService();
        Action<RMessage> messageHandle = new Action<RMessage>(this.resPowerDetail);
        base.addMsgReceiver<ResPowerDetail>(new CrossThreadQueue.ServerReplyHandler(messageHandle));
        Action<BaseEvent> listener = new Action<BaseEvent>(this.blackChanged);
        GlobalED.addListener(EventId.onBlackListChanged, listener);
    }

    public void openPowerDetailView(long userId, PowerDetailModel.OpenType type = PowerDetailModel.OpenType.inWorld)
    {
        // Requests for the current user's own id are ignored, so this path never opens the popup
        // on oneself.
        if (SingletonEx<DataMgr>.instance.user.userId != userId)
        {
            // openType is stored before the request so that it is already set when the reply
            // builds the view.
            this.Model.openType = type;
            this.reqPowerDetail(userId);
        }
    }

    public void openUnionView(long unionId)
    {
        if (unionId > 0L)
        {
            // The union screens are closed and reopened only after this popup's close finishes,
            // through the callback that CloseCurView runs after popping the scene.
            this.closeView(delegate {
                SingletonEx<UnionMembersCtr>.instance.closeView();
                SingletonEx<UnionMainCtr>.instance.closeView();
                SingletonEx<UnionMainCtr>.instance.openUnionMainView(unionId, null, null);
            });
        }
    }

    private void reqPowerDetail(long userId)
    {
        ReqPowerDetail t = new ReqPowerDetail();
        t.userId = userId;
        this.sendMessage<ReqPowerDetail>(t);
    }

    private void resPowerDetail(RMessage msg)
    {
        ResPowerDetail detail = msg.deserialize<ResPowerDetail>();
        this.Model.info = detail.info;
        // The scene is pushed only when no loaded view exists. The view then reads Model.info in
        // OnLoadCompleted.
        if ((this.view == null) || (this.view.RootObject == null))
        {
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_PowerDetail, typeof(SceneNormal));
        }
    }

    public void reqAppoint(long userId, UnionJobType type)
    {
        ReqAppoint t = new ReqAppoint();
        t.userId = userId;
        t.job = type;
        this.sendMessage<ReqAppoint>(t);
        if ((this.view == null) || (this.view.RootObject == null))
        {
            this.view.CloseCurView(null);
        }
    }

    public void reqAbdicate(long userId, bool isCancel)
    {
        ReqAbdicate t = new ReqAbdicate();
        t.userId = userId;
        t.isCancel = isCancel;
        this.sendMessage<ReqAbdicate>(t);
    }

    public void reqBlackList(long userid, DataHandleType type)
    {
        ReqBlackList t = new ReqBlackList();
        t.userId = userid;
        t.type = type;
        this.sendMessage<ReqBlackList>(t);
    }

    public PowerDetailModel Model
    {
        // Created on first access, so callers never see a null model.
        get
        {
            if (this._model == null)
            {
                this._model = new PowerDetailModel();
            }
            return this._model;
        }
        set
        {
            this._model = value;
        }
    }
}
