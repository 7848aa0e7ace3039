/*
 * Routes map-mark work between the mark list view, the data store and the server. initService
 * subscribes to the mark-changed event, and its handler shows a notice and redraws the list, so
 * requests sent by reqMapMark change the screen only when that event arrives. The view puts itself
 * in the view field when it loads. Every call here that touches the view first checks that it and
 * its RootObject exist, so calls made while the screen is closed do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapMarkCtr : Controller<MapMarkCtr>
{
    public MapMarkView view;

    public override void initService()
    {
        base.initService();
        GlobalED.addListener(EventId.onMapMarkChanged, mapMarkChangedNotice);
    }

    /// <summary>
    /// 关闭界面 界面不存在时不做处理
    /// </summary>
    public void closeView(UnityEngine.Events.UnityAction action)
    {
        // When no view is open the action is dropped, so a caller's follow-up steps, such as
        // popping the scene, never run.
        if (view != null && view.RootObject != null)
        {
            view.oncloseWithAction(action);
        }
    }

    public void openMapMarkView()
    {
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_MapMark, typeof(SceneNormal));
    }

    /// <summary>
    /// 标记请求 增 删 改
    /// </summary>
    public void reqMapMark(Message.MapMark info, Message.DataHandleType type)
    {
        Message.ReqMapMark req = new Message.ReqMapMark();
        req.markInfo = info;
        req.handleType = type;
        sendMessage(req);
    }

    void mapMarkChangedNotice(BaseEvent evt = null)
    {
        if (evt != null && evt.Data != null && evt.Data is Message.DataHandleType)
        {
            // Only add and remove show a notice; modify goes straight to the list refresh below.
            Message.DataHandleType type = (Message.DataHandleType)(int)evt.Data;
            if (type == Message.DataHandleType.add)
            {
                //新建
                SingletonEx<CommonCtr>.instance.view.AddNotify(19801091, 2f, true);
            }
            else if (type == Message.DataHandleType.remove)
            {
                //删除
                SingletonEx<CommonCtr>.instance.view.AddNotify(19801092, 2f, true);
            }
        }

        if (view != null && view.RootObject != null)
        {
            view.refreshList();
        }
    }

    /// <summary>
    /// 标记请求 点击分享
    /// </summary>
    public void showSharePanel(string name, Message.Point point)
    {
        if (view != null && view.RootObject != null)
        {
            view.showSharePanel(name, point);
        }
    }

    /// <summary>
    /// 根据标记类型取数据
    /// </summary>
    /// <param name="type">0全部，其余为标记类型+1</param>
    /// <returns></returns>
    public List<MapMarkModel> getMapMarkDataByType(int type)
    {
        List<Message.MapMark> markList = null;
        List<Message.City> cityList = null;

        // Tab 0 lists cities followed by all marks. Tab n lists only marks whose enum value is
        // n-1, so tab 2 reads type 1, and no cities are included.
        if (type == 0)
        {
            //全部
            cityList = SingletonEx<DataMgr>.instance.getAllCity();
            markList = SingletonEx<DataMgr>.instance.getAllMapMark();
        }
        else
        {
            //非全部
            markList = SingletonEx<DataMgr>.instance.getMapMarkByType((Message.MapMarkTypeEnum)(type-1));
        }

        return MapMarkModel.ParseToModel(markList, cityList);
    }
}
