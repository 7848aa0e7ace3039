/*
 * Base behaviour for one store tab, which keeps a pool of cell objects. In onWinOpen a subclass
 * sets eventKey and itemType, then calls the base, which seeds the pool with the Module template
 * and calls reListView and onTipChanged. The base also registers onShopChanged and onTipChanged on
 * GlobalED and removes them in OnDestroy. setupView reuses pooled cells, clones Module for extra
 * rows and hides the surplus. It hands each cell its StoreType and data, and keeps the scroll
 * offset through the rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 对应市场窗口的某个标签
/// </summary>
public class StoreTab : BaseWindowBehavior
{
    /// <summary>
    /// Table
    /// </summary>
    public UIScrollRectEx ViewList;//item平铺容器
    public GameObject Module;//item
    public GameObject Tip;//新消息到达时的图表new的底板
    protected StoreItem.StoreItemType itemType = StoreItem.StoreItemType.Pay;//类型

    protected List<GameObject> objList = new List<GameObject>();//item列表
    protected string eventKey = "-1";//页签对应的事件key

    /// <summary>
    /// 在onOpen中统一初始化
    /// </summary>
    public override void onWinOpen()
    {
        base.onWinOpen();
        // The template becomes slot 0, so setupView fills it as the first row instead of cloning
        // it.
        objList.Add(Module);//module对象放入objlist

        reListView();//item列表的重生成

        onTipChanged(null); //刷新新消息提示

        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101078, onShopChanged);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101080, onTipChanged);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101078, onShopChanged);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101080, onTipChanged);
    }
    /// <summary>
    /// 商店变化时的响应
    /// </summary>
    /// <param name="evt"></param>
    private void onShopChanged(BaseEvent evt)
    {
        // This is a substring test, so data "12" would rebuild the tabs keyed "1" and "2".
        if (evt.Data != null && evt.Data.ToString().Contains(eventKey))
        {
            reListView();
        }
    }

    /// <summary>
    /// 子类重载
    /// </summary>
    /// <param name="evt"></param>
    protected virtual void onTipChanged(BaseEvent evt)
    {

    }
    protected virtual void reListView() { }
    protected virtual void setupView(IList list) //list  item对象内容的list
    {
        // The offset is saved before the rebuild and restored at the end, so refreshes do not jump
        // the list.
        float offset = ViewList.GetOffset();

        int count = list.Count;
        for (int i = 0; i < count; i++)//生成列表上的item
        {
            GameObject go = null;
            if (i < objList.Count)
            {
                go = objList[i];
            }
            else
            {
                go = GameObject.Instantiate(Module) as GameObject;
                objList.Add(go);
                ViewList.AddItemAt(go);
            }
        }
        for (int i = 0; i < objList.Count; i++)
        {
            // Extra pooled cells are deactivated, not destroyed, so a longer list later reuses
            // them.
            if (i < count && objList[i] != null)//item list
            {
                objList[i].SetActive(true);
                objList[i].transform.localScale = Vector3.one;
                StoreItem item = objList[i].GetComponent<StoreItem>();
                if (item != null)
                {
                    item.owner = getOwner();
                    // Must come before setItemData, which picks its fill path from StoreType.
                    item.StoreType = this.itemType;//每项提交商店类型
                    item.setItemData(list[i]);//单项对应的数据和单项数据对应的ui
                }
            }
            else if (objList[i] != null)
            {
                objList[i].SetActive(false);
            }
        }
        ViewList.ReListChildern();
        ViewList.Reposition(true, true);
        ViewList.GotoOffset(offset);
    }
}
