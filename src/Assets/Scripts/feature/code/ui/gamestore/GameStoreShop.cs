/*
 * Backs a store shop panel. onWinOpen registers a listener for event 101271, binds the ui_ fields,
 * wires the refresh button and creates an empty cell list. OnDestroy removes both the button
 * handler and the event listener. Update keeps a per-second timer in the same way as the store
 * main window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameStoreShop : BaseWindowBehavior
{

    private List<GameObject> mCellList;
    
    public Text ui_shoptxtJingshiNum;

    public Transform ui_shopduihuanCell;

    public Transform ui_shopimgContainer;

    public ZUIOnlyOne ui_shopzuiOnlyOne;

    public Text ui_TxtHeishilingShuaxin;

    public Text ui_TxtZuanshiShuaxin;

    public Text ui_TxtXiaciShijian;

    public Button ui_shopbtnShuaxin;

    public Text ui_TxtZuanshiShuaxinNum;

    private float mTotalTime = 0f;

    public override void onWinOpen()
    {
        base.onWinOpen();
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101271, onResHeishiList);
        // The fields are bound before the refresh button is used on the next line, so this call
        // has to stay ahead of it.
        AutoSetUIProperty(this);

        ui_shopbtnShuaxin.onClick.AddListener(onShuaxin);
        // A new list is made on every open, so cells tracked during an earlier open are no longer
        // referenced here.
        mCellList = new List<GameObject>();
    }

    public override void Update()
    {
        base.Update();
        mTotalTime += Time.deltaTime;
        if (mTotalTime > 1)
        {
            mTotalTime -= 1;
            
        }
    }

    public void onResHeishiList(BaseEvent e)
    {
        
    }
    
    public void onShuaxin()
    {
        
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        ui_shopbtnShuaxin.onClick.RemoveListener(onShuaxin);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101271, onResHeishiList);
    }
}
