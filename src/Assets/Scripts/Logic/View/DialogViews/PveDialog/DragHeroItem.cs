/*
 * Manages a hero slot that can be dragged and tapped. DoStart binds the UI fields from a
 * GameObject, wraps the hero view in a BaseHeroItem and attaches drag and drop components, so it
 * must run before anything else. updateData sets HeroId, which reloads the shared c_HeroData and
 * redraws the view, and then registers the click and drag callbacks again. Dragging goes through
 * createDraggingObj, which clones this slot and reports through onDrag. reset and destorySelf
 * clear all callbacks before the object is dropped.
 */
using Data.Beans;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 上阵部队
/// </summary>
public class DragHeroItem : ComponentEx
{
    public ZUIGesture ui_HeroItem;//英雄视图
    public BaseHeroItem heroItem;//英雄视图基类

    public ZUIDrag drag;
    public UnityAction<DragHeroItem> onSelectHandle;//选择item回调
    public UnityAction<DragHeroItem> onDrag;//拖动item回调

    public c_HeroData hero;//数据
    public Image ui_selectedImage;//选择标志图片
    private bool isCheck = false;//当前英雄选中状态
    private bool curIsNormal = true;
    private long heroId = -1;

    public Data.Beans.t_herolistBean HeroConfig
    {
        get
        {
            // The hero is looked up in DataMgr by HeroId and its config bean fetched by cId on
            // every read; nothing is cached.
            return BeanFactory.getHerolistBean(SingletonEx<DataMgr>.instance.getHero(HeroId).cId);
        }
    }

    public long HeroId
    {
        get { return heroId; }
        set
        {
            heroId = value;
            // The c_HeroData is created once and reused, so later HeroId changes reinitialise the
            // same object that other holders of hero see.
            if (hero == null)
            {
                hero = new c_HeroData();
            }
            hero.initUId(heroId);
            // heroItem is created in DoStart, so HeroId should only be set after DoStart has run.
            heroItem.updateData(hero);

        }
    }

    public bool IsCheck
    {
        get { return isCheck; }
        set
        {
            isCheck = value;
            if (ui_selectedImage != null)
            {
                ui_selectedImage.gameObject.SetActive(isCheck);
            }
            else
            {
                Debug.LogError(string.Empty);
            }
            // onSelectHandle fires on every set, even when the value does not change.
            if (onSelectHandle != null) onSelectHandle(this);
        }
    }

    /// <summary>
    /// 初始化成员变量
    /// </summary>
    public void DoStart(GameObject go, bool isNormal = true)
    {
        AutoSetGoProperty(this, go);
        curIsNormal = isNormal;
        heroItem = new BaseHeroItem();
        heroItem.DoStart(ui_HeroItem.gameObject);
        drag = gameObject.getOrAddComponent<ZUIDrag>();
        var drop = gameObject.getOrAddComponent<ZUIDrop>();
        ui_HeroItem.pDrag = drag;

        // This runs onSelectHandle only if a callback was assigned before DoStart.
        IsCheck = false;
        gameObject.SetActive(true);
    }

    public void EnableGesture(bool isEnable)
    {
        ui_HeroItem.enabled = isEnable;
    }

    /// <summary>
    /// 添加事件
    /// </summary>
    void addListeners()
    {
        // Removing first keeps repeated updateData calls from stacking duplicate click listeners
        // on the Button.
        removeListeners();
        drag.draggingObjCall = this.createDraggingObj;
        // The drag carries the hero id, so whatever receives it can tell which hero was moved.
        drag.CustomData = HeroId;
        gameObject.getOrAddComponent<Button>().onClick.AddListener(onClickHeroButton);
    }

    /// <summary>
    /// 移除侦听事件
    /// </summary>
    void removeListeners()
    {
        drag.draggingObjCall = null;
        drag.CustomData = HeroId;
        if (null == gameObject)
        {
            return;
        }
        gameObject.getOrAddComponent<Button>().onClick.RemoveAllListeners();
    }

    // 点击英雄头像
    void onClickHeroButton()
    {
        SingletonEx<HeroInfoCtr>.instance.show(hero, curIsNormal);
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void updateData(long heroId)
    {
        HeroId = heroId;
        addListeners();
    }
    /// <summary>
    /// 销毁自己
    /// </summary>
    public void destorySelf()
    {
        reset();
        GameObject.DestroyImmediate(gameObject);

    }
    /// <summary>
    /// 清除
    /// </summary>
    public void reset()
    {
        removeListeners();
        onSelectHandle = null;
        onDrag = null;
        // The completion callback is cleared too, so a destroyed slot gets no late drag
        // notifications.
        drag.onComplateOrCancel = null;
    }

    /// <summary>
    /// 创建一个跟随鼠标或者手指的对象
    /// </summary>
    private GameObject createDraggingObj()
    {
        // The copy is a full clone of this slot, including its children, and its scale and
        // position are reset so it does not carry over the original's transform.
        GameObject go = GameObject.Instantiate(gameObject).gameObject;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // onDrag fires when the clone is made, before the clone is returned to ZUIDrag.
        if (onDrag != null) onDrag(this);
        return go;

    }

    public void SetDragEnable(bool enable)
    {
        this.drag.enabled = enable;
    }
}
