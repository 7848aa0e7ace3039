/*
 * Sends the union create, list, apply, accept, quit and disband requests for the join-union screen
 * and keeps its JoinUnionModel. Two registered receivers update DataMgr or the model and call back
 * into the view. Create and accept share one pending callback and quit and disband share another,
 * and resCreatUnion picks which one to run from the resulting unionId.
 */
using UnityEngine;
using System;
using Message;
using Data.Beans;

public class JoinUnionCtr : Controller<JoinUnionCtr>
{
public JoinUnionView view;
JoinUnionModel _model;
/// <summary>
/// Pending success callback for create or accept; it runs once when a response leaves the player in
/// a union and is then cleared. A second request sent before the response replaces it.
/// </summary>
System.Action WhenResCreatUnionCallback;
/// <summary>
/// Pending callback for quit or disband; it runs once when a response shows no union and is then
/// cleared.
/// </summary>
System.Action lostUnionCallback;
public override void initService()
{
    base.initService();
    addMsgReceiver<ResCreatUnion>(resCreatUnion);
    addMsgReceiver<ResUnionList>(resUnionList);

}

/// <summary>
/// Created lazily; assigning a new instance is how onCloseClick clears the cached state.
/// </summary>
public JoinUnionModel Model
{
    get
    {
        if(_model == null)
        {
            _model = new JoinUnionModel();
        }

        return _model;
    }
    set
    {
        _model = value;
    }
}

/// <summary>
/// Opens the screen only for players without a union. Indices above 2 fall back to 0, so 3 opens
/// tab 0.
/// </summary>
public void openJoinUnionView(int index =0)
{

    if(SingletonEx<DataMgr>.instance.user.myUnion.unionId <= 0)
    {
        Model.curToIdx = index > 2 ? 0:index;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_JoinUnionMain, typeof(SceneNormal));
    }
    else 
    {
      SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20019), 2, true);
    }
   
}

#region  创建联盟
public void reqCreatUnion(string name, System.Action callback)
{
    WhenResCreatUnionCallback = callback;
    ReqCreatUnion req = new ReqCreatUnion();
    req.name = name;
    sendMessage<ReqCreatUnion>(req);
}

/// <summary>
/// A null myUnion leaves the user data untouched and runs no callback.
/// </summary>
private void resCreatUnion(RMessage msg)
{
    ResCreatUnion res = msg.deserialize<ResCreatUnion>();
    if(res.myUnion != null)
    {
        SingletonEx<DataMgr>.instance.user.myUnion = res.myUnion;
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0)
        {
            if (WhenResCreatUnionCallback != null)
            {
                WhenResCreatUnionCallback();
            }
            WhenResCreatUnionCallback = null;
        }
        else
        {
            if (lostUnionCallback != null)
            {
                lostUnionCallback();
            }
            lostUnionCallback = null;
        }

    }
}
#endregion

#region  联盟列表
/// <summary>
/// The list is fetched once per model: a cached non-empty list suppresses the request, and it stays
/// until onCloseClick replaces the model.
/// </summary>
public void reqUnionList()
{
    if (Model.unionList == null || Model.unionList.Count == 0)
    {
        ReqUnionList msg = new ReqUnionList();
        sendMessage<ReqUnionList>(msg);
    }
    else
    {
        return;
    }

}

/// <summary>
/// When the screen isn't loaded the redraw is skipped, but the list is still cached for later.
/// </summary>
private void resUnionList(RMessage msg)
{
    ResUnionList res = msg.deserialize<ResUnionList>();
    Model.unionList = res.unionItemInfoList;

    if(view != null && view.RootObject != null)
    {
        view.displayUnionList();
    }
}
#endregion

#region  申请加入联盟
public void reqApplyIntoUnion(long unionId = 0, string name = "")
{
    ReqApplyIntoUnion req = new ReqApplyIntoUnion();
    req.unionId = unionId;
    req.name = name;
    sendMessage<ReqApplyIntoUnion>(req);
}
#endregion

#region 玩家加入联盟
/// <summary>
/// Accepting or declining stores its callback in the create slot, so resCreatUnion runs it when the
/// player ends up in a union.
/// </summary>
public void reqUserAgreeUnion(long unionId,bool isAgee ,System.Action callback = null)
{
    WhenResCreatUnionCallback = callback;
    ReqUserAgreeUnion req = new ReqUserAgreeUnion();
    req.unionId = unionId;
    req.isAgree = isAgee;
    sendMessage<ReqUserAgreeUnion>(req);
}
#endregion

/// <summary>
/// Closing first resets the model and pops the screen; then the union main view opens if the player
/// now has a unionId.
/// </summary>
public void closeViewAndOpenMian()
    {
    if (view != null && view.RootObject != null)
    {
       view.onCloseClick();
    }

    if(SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0)
    {
        SingletonEx<UnionMainCtr>.instance.openUnionMainView(SingletonEx<DataMgr>.instance.user.myUnion.unionId);
    }
}

#region 退出联盟
    public void reqQuitUnion(System.Action cb = null)
    {
        lostUnionCallback = cb;
        ReqQuitUnion req = new ReqQuitUnion();
        sendMessage<ReqQuitUnion>(req);
    }
#endregion

#region 解散联盟
    public void reqBreakUnion(System.Action cb)
    {
        lostUnionCallback = cb;
        ReqBreakUnion req = new ReqBreakUnion();
        sendMessage<ReqBreakUnion>(req);
    }

    #endregion
}
