/*
 * Runs the union relationship list screen. initService registers handlers for the union-by-name
 * and relationship-list replies and a relationship-change listener. Replies go to the model and
 * reach the view only while it has a root object. openOtherUnionmain closes this screen and the
 * union main view, then opens another union's main view. When that view closes, the player's own
 * union view reopens, then the list is re-requested and the relationship scene is pushed again.
 */
using System;
using UnityEngine;

public class UnionWaijiaoCtr :Controller<UnionWaijiaoCtr>
{
    public UnionWaijiaoView view;
    UnionWaijiaoModel _model;

    public UnionWaijiaoCtr()
    {
    }

    public override void initService()
    {
        base.initService();

        addMsgReceiver<Message.ResUnionWithName>(resUnionWithName);
        addMsgReceiver<Message.ResRelationshipList>(resRelationshipList);

        // Relationship change notices only redraw the current list and send no new request.
        GlobalED.Singleton.ED.addListener(101343, (System.Action<BaseEvent>)(ChangeRelationshipNotice));
    }

    public UnionWaijiaoModel Model
    {
        get 
        {
            if (_model == null) 
            {
                _model = new UnionWaijiaoModel();
            }
            return _model; 
        }
        // Setting null is allowed, because the next get creates a fresh model.
        set { _model = value; }
    }


    public void reqUnionWithName(string unionName)
    {
        Message.ReqUnionWithName reqData = new Message.ReqUnionWithName();
        reqData.unionName = unionName;
        sendMessage<Message.ReqUnionWithName>(reqData);
    }

    public void resUnionWithName(RMessage msg)
    {
        Message.ResUnionWithName resData = msg.deserialize<Message.ResUnionWithName>();
        if (view != null && view.RootObject != null)
        {
            view.resUnionIdWithName(resData.unionId);
        }
    }

    public void reqRelationshipList(long unionId = 0)
    {
        Message.ReqRelationshipList reqData = new Message.ReqRelationshipList();
        // Zero means the player's own union, taken from the user data.
        if (unionId == 0)
        {
            unionId = DataMgr.instance.user.myUnion.unionId;
        }
        reqData.unionId = unionId;

        sendMessage<Message.ReqRelationshipList>(reqData);
    }

    public void resRelationshipList(RMessage msg)
    {
        Message.ResRelationshipList resData = msg.deserialize<Message.ResRelationshipList>();
        // The model is replaced before the view redraws, so displayWaijiaoList reads the new list.
        Model.infoList = resData.infoList;
        if (view != null && view.RootObject != null)
        {
            view.displayWaijiaoList();
        }
    }

    public void ChangeRelationshipNotice(BaseEvent evt)
    {
        if (view != null && view.RootObject != null)
        {
            view.displayWaijiaoList();
        }
    }
    
    public void closeView()
    {
        if (view != null && view.RootObject != null)
        {
            view.onCloseClick();
        }
    }

    public void openOtherUnionmain(long otherUnnionId)
    {
        // Ids of zero or below are ignored.
        if (otherUnnionId > 0)
        {
            closeView();
            UnionMainCtr.instance.closeView();
            UnionMainCtr.instance.openUnionMainView(otherUnnionId, null, onCloseOtherUnionMainCb);
        }
    }

    public void onCloseOtherUnionMainCb()
    {
        // Nothing is reopened when the player has no union (id zero or below).
        if (DataMgr.instance.user.myUnion.unionId > 0)
        {
            UnionMainCtr.instance.openUnionMainView(DataMgr.instance.user.myUnion.unionId, onOpenUnionMainCb);
        }
    }

    public void onOpenUnionMainCb()
    {
        if (DataMgr.instance.user.myUnion.unionId > 0)
        {
            reqRelationshipList();
            Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_UnionWaijiao, typeof(SceneNormal));
        }
    }
}
