/*
 * Links the draft panel to the server. It holds the open view, the lazily created
 * DraftSoldierModel and the FunctionGroup the view and cells share. reqRecruitSoldier sends draft,
 * isUseMore draft and cancel requests, and resRecruitSoldier writes a successful reply into
 * DataMgr. A hero-list update rebuilds the view if it is open.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

public class DraftSoldierCtr : Controller<DraftSoldierCtr>
{
    public DraftSoldierView view;

    DraftSoldierModel _model;
    public DraftSoldierModel Model
    {
        get
        {
            // The getter always returns an instance, making a default one when none is set; a
            // default model has no slot entries.
            if (_model == null) _model = new DraftSoldierModel();
            return _model;
        }
        set
        {
            _model = value;
        }
    }
    public FunctionGroup functionGroup;

    public override void initService()
    {
        base.initService();
        addMsgReceiver<ResRecruitSoldier>(resRecruitSoldier);
        GlobalED.addListener(EventId.onUpdateHeroList, onDraftEventDelCb);
    }

    public void onDraftEventDelCb(BaseEvent evt)
    {
        // Rebuilds only while the view is loaded, re-reading the troop and city from
        // ArmyConfigCtr's current selection and keeping the slot selections as they are.
        if (view != null && view.RootObject != null)
        {
            Model.resetTroopData(SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops[SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex], SingletonEx<ArmyConfigCtr>.instance.Model.curCity);
            view.dispaly();
        }
    }

    /// <summary>
    /// The callers pass type 1 for a normal draft, 2 in isUseMore mode and 3 with the event's uId
    /// from the cancel path.
    /// </summary>
    public void reqRecruitSoldier(int cityId, int troopId, List<RecruitSoldierInfo> list, int type, long eventId = 0)
    {
        var msg = new ReqRecruitSoldier();
        msg.cityId = cityId;
        msg.troopId = troopId;
        msg.info.Clear();
        msg.info.AddRange(list);
        msg.type = type;
        msg.eventId = eventId;
        sendMessage(msg);
    }

    void resRecruitSoldier(RMessage msg)
    {
        var resMsg = msg.deserialize<ResRecruitSoldier>();
        // On success the city's remaining recruit number, the troop and the heroes are stored in
        // DataMgr; a failure is only logged and nothing is refreshed.
        if (resMsg.res == 0)
        {
            var curCity = SingletonEx<DataMgr>.instance.getCityById(resMsg.cityId);
            if (curCity != null)
            {
                SingletonEx<DataMgr>.instance.setCityRecruitNum(curCity, resMsg.reserveRemain);
            }
            if (resMsg.troop != null)
            {
                SingletonEx<DataMgr>.instance.updateTroop(new List<Troop> { resMsg.troop });
            }
            if (resMsg.heros != null)
            {
                SingletonEx<DataMgr>.instance.updateHero(resMsg.heros);
            }
        }
        else
        {
            //征兵失败
            Debuger.Err("征兵失败");
        }
    }
}
