/*
 * Controller for the union member list. It sends the list request, and its response handler stores
 * the members in the model, sorts them with the model's comparer and redraws the view if the view
 * is loaded. It also finds the player's own entry or index in that sorted list for the view's
 * pinned row and scroll-to-self. It sends the kick request as well.
 */
using DG.Tweening;
using ProtoBuf;
using Message;
using UnityEngine;

public class UnionMembersCtr : Controller<UnionMembersCtr> {

    public UnionMembersView view;//视图
    private UnionMembersModel _model;//数据
    public UnionMembersModel Model { get { if (_model == null) { _model = new UnionMembersModel(); } return _model; } set { _model = value; } }

    #region 初始化
    public UnionMembersCtr()
    {
    }

    public override void initService()
    {
        base.initService();
        // The list response is the only path that fills Model.memberList.
        this.addMsgReceiver<ResUnionMemberList>(resUnionMemberList);
       
    }
    #endregion

    #region 请求成员列表ReqUnionMemberList 与 踢出成员 ReqKickoutUnion
    /// <summary>
    /// 请求成员列表
    /// </summary>
    public void reqUnionMemberList()
    {
        ReqUnionMemberList msg = new ReqUnionMemberList();
        sendMessage(msg);
    }
    //响应成员列表
    private void resUnionMemberList(RMessage msg)
    {
        ResUnionMemberList res = msg.deserialize<ResUnionMemberList>();
        // The list from the response replaces the earlier list rather than being merged into it.
        Model.memberList = res.MemberList;
        // Sorted in place before drawing, so list order and index-based scrolling match the
        // display order.
        Model.memberList.Sort(Model.sortMemberList);
        if (view != null && view.RootObject != null)
        {
            view.displayMemberList();
        }
    }
    //请求踢出联盟
    public void reqKickoutUnion(long userId)
    {
        ReqKickoutUnion msg = new ReqKickoutUnion();
        msg.userId = userId;
        sendMessage(msg);
     }

    //获取自己的资料
    public UnionMemberInfo getMyMemberInfo()
    {
        UnionMemberInfo myInfo = null;
        long userId = SingletonEx<DataMgr>.instance.user.userId;
        if (Model.memberList != null && Model.memberList.Count > 0)
        {
            foreach (UnionMemberInfo info in Model.memberList)
            {
                if (info.userId == userId)
                {
                    myInfo = info;
                    break;
                }
            }
        }
        return myInfo;
    }

    //获取自己所在列表中的位置
    public int getMyMemberInfoIndex()
    {
        int index = -1;
        long userId = SingletonEx<DataMgr>.instance.user.userId;
        if (Model.memberList != null && Model.memberList.Count > 0)
        {
            for (int i = 0; i < Model.memberList.Count; i++)
            {
                UnionMemberInfo info = Model.memberList[i];
                if (info.userId == userId)
                {
                    index = i;
                    break;
                }
            }
        }
        return index;
    }


    //关闭视图
    public void closeView()
    {
        if (view != null && view.RootObject != null)
        {
            view.onCloseClick();
        }
    }

    //处于界面时定位到自己的信息
    public void gotoMydata()
    {
        if (view != null && view.RootObject != null)
        {
            view.positionToMyData();
        }
    }
    #endregion

}
