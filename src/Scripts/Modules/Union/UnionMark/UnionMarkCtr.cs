/*
 * Controller for union marks. It holds the mark view once that view registers, builds a lazy
 * model, and sends create or delete requests as one message type. When the global event 101342
 * fires, it redraws the mark list, but only while the view is loaded.
 */
using DG.Tweening;
using Message;
using PelriZo;
using ProtoBuf;
using UnityEngine;

public class UnionMarkCtr : Controller<UnionMarkCtr> {

    public UnionMarkView view;//视图
    private UnionMarkModel _model;//数据
    /// <summary>
    /// Created the first time it is read, so callers never get null unless null is assigned.
    /// </summary>
    public UnionMarkModel Model { get { if (_model == null) { _model = new UnionMarkModel(); } return _model; } set { _model = value; } }

    #region 初始化
    public UnionMarkCtr()
    {
    }

    public override void initService()
    {
        base.initService();
        // Registered once at service start; the handler ignores the event while the view is not
        // loaded.
        GlobalED.Singleton.ED.addListener(101342, refreshListData);
    }
    #endregion


    #region 申请联盟标记 Message.ID.ReqHandlerUnionMark
    /// <summary>
    /// 申请标记
    /// </summary>
    public void reqHandlerUnionMark(int starId,Point point,string markName,string markDes,bool iscancel)
    {
        ReqHandlerUnionMark msg = new ReqHandlerUnionMark();
        msg.starId = starId;
        msg.point = point;
        msg.markName = markName;
        msg.markDes = markDes;
        msg.isCancel = iscancel;

        sendMessage(msg);
    }
    #endregion

    #region 刷新与关闭

    //刷新联盟列表界面
    private void refreshListData(BaseEvent evt = null)
    {
        // The view may exist after its root object is gone, so both are checked before redrawing.
        if (view != null && view.RootObject != null)
        {
            view.displayListData();
        }
    }

    //关闭视图
    public void closeView()
    {
        if (view != null && view.RootObject != null)
        {
            view.onCloseClick();
        }
    }
    #endregion
}
