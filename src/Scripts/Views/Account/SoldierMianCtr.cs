/*
 * Sends soldier upgrade and cancel requests and forwards soldier update events to the soldier
 * screen. It also instantiates the preview models for that screen. The view registers itself in
 * the view field, and the callbacks reach it only while that view and its root object exist.
 */
using UnityEngine;
using Data.Beans;
using Message;


public class SoldierMianCtr : Controller<SoldierMianCtr>
{
    public SoldierMianView view;

    #region 对外提供的方法
    public SoldierMianCtr()
    {

    }


    public override void initService()
    {
        base.initService();

        // After initService runs, every SoldierMainCtr_UpdateSoldier event dispatched on the
        // global dispatcher reaches updateSoldierCb.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)EventTypeEnum.SoldierMainCtr_UpdateSoldier, updateSoldierCb);
    }


    public void reqUpgradeSoldier(int soldierType,Message.SoldierEventHandleType type)
    {
        ReqUpgradeSoldier req = new ReqUpgradeSoldier();
        req.soldierType = soldierType;
        req.type = type;
        sendMessage<ReqUpgradeSoldier>(req);
    }


    private void updateSoldierCb(BaseEvent evt = null)
    {
        int soldierType = 0;
        // The event data must convert to an integer soldier type; a missing or non-numeric value,
        // or a view that is absent or unloaded, ignores the event.
        if (evt != null && evt.Data != null && int.TryParse(evt.Data.ToString(), out soldierType) && view != null && view.RootObject != null)
        {
            view.EventChangeCb(soldierType);
        }
    }


    /// <summary>
    /// Returns null when Res cannot instantiate the bean's model, and callers skip display in that
    /// case.
    /// </summary>
    public Transform LoadModle(t_soldierBean soldierBean)
    {
        string modelName = soldierBean.model;
        GameObject go = SingletonTemplate<Res>.Singleton.InstantiateModel(modelName);
        if(go == null)
        {
            return null;
        }
        return go.transform;
    }

    #endregion
}
