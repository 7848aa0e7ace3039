/*
 * Recharge tab, rebuilt from scratch from ChargeService.payList on every refresh instead of
 * reusing the pool. Payloads with type up to 4 clone ModuleKa and the rest clone Module. Both
 * templates stay hidden outside the rebuild. A further GlobalED listener, removed in OnDestroy,
 * calls reListView again through updateItem.
 */
using System;
using UnityEngine;

/// <summary>
/// 商城的充值页签
/// </summary>
public class StoreTabPay : StoreTab
{
    public GameObject TestObj;
    public GameObject ModuleKa;
    public GameObject NewTip;

    /// <summary>
    /// 打开充值页签
    /// </summary>
    public override void onWinOpen()
    {
        // Set before base.onWinOpen, because the base calls reListView and onShopChanged matches
        // on eventKey.
        this.eventKey = "0";
        this.itemType = StoreItem.StoreItemType.Pay;
        base.onWinOpen();
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101213, updateItem);
    }
    protected override void onTipChanged(BaseEvent evt)
    {
        int num = SingletonTemplate<MallService>.Singleton.newPayItemNum;
        if (num > 0)
        {
            NewTip.SetActive(true);
            Transform obj = NewTip.transform.FindChild("TextNum");
            if (obj != null)
            {
                obj.GetComponent<UnityEngine.UI.Text>().text = num.ToString();
            }
        }
        else
        {
            NewTip.SetActive(false);
        }
    }
    /// <summary>
    /// 响应是否充值成功的回调，充值成功重新生成市场窗口充值项
    /// </summary>
    /// <param name="evt"></param>
    private void updateItem(BaseEvent evt)
    {
        reListView();
    }
    /// <summary>
    /// 生成充值窗口目录下的充值界面
    /// </summary>
    protected override void reListView()
    {
        // TestObj is visible only while payList is empty.
        TestObj.SetActive(SingletonTemplate<ChargeService>.Singleton.payList.Count == 0);
        // The templates are activated during cloning so clones start active, and are hidden again
        // after the loop.
        Module.SetActive(true);
        ModuleKa.SetActive(true);
        float offset = ViewList.GetOffset();

        // Destroys every pooled object except the two templates, then clears the list. The
        // template that base.onWinOpen added is dropped from the list without being destroyed.
        for (int i = 0; i < objList.Count; i++)
        {
            if (objList[i] != Module && objList[i] != ModuleKa)
            {
                UnityEngine.Object.DestroyImmediate(objList[i]);
            }
        }
        objList.Clear();
        //遍历payList，根据链表大小，进行充值界面内容的生成
        int count = SingletonTemplate<ChargeService>.Singleton.payList.Count;
        for (int i = 0; i < count; i++)
        {
            Message.payItem item = SingletonTemplate<ChargeService>.Singleton.payList[i];
            GameObject go = null;
            // This is the same type-4 cutoff that StoreItem.initPay uses for its card layout.
            if (item.type <= 4)
            {
                go = GameObject.Instantiate(ModuleKa) as GameObject;
            }
            else
            {
                go = GameObject.Instantiate(Module) as GameObject;
            }
            objList.Add(go);
            ViewList.AddItemAt(go);

            go.SetActive(true);
            go.transform.localScale = Vector3.one;
            StoreItem item2 = go.GetComponent<StoreItem>();
            if (item2 != null)
            {
                item2.owner = getOwner();
                item2.StoreType = this.itemType;//充值
                item2.setItemData(item);
            }
        }
        Module.SetActive(false);
        ModuleKa.SetActive(false);
        ViewList.ReListChildern();
        ViewList.Reposition(true, true);
        ViewList.GotoOffset(offset);
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101213, updateItem);
    }
}
