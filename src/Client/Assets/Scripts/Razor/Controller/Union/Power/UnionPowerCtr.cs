/*
 * Connects the server to UnionPowerView for the union's territory list and occupied-user list.
 * Territory replies pass through a global event: resTerritory deserialises the reply and
 * dispatches its list, and resTerritoryCb stores it and refreshes the type counts only while the
 * view is open. Occupied-user replies are stored in the model every time and displayed when the
 * view is open. Toggle rows call changeSelectedCityType, which updates the model's selected types
 * and redraws the city list.
 */
using UnityEngine;
using Thrift.Protocol;
using Message;
using Om;
using Cross;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class UnionPowerCtr : Controller<UnionPowerCtr>
{
    public UnionPowerView view;
    private UnionPowerModel _model = null;

	public override void initService()
	{
		base.initService();

        this.addMsgReceiver<ResTerritory>(resTerritory);
        this.addMsgReceiver<ResOccupiedUser>(resOccupiedUser);

        //----CS事件----
        GlobalED.addListener(EventId.onResUnionTerritoryMsg, resTerritoryCb);
	}

     /// <summary> 拉取联盟数据Model </summary>
    public UnionPowerModel Model
    {
        // Created lazily on first access. UnionPowerView assigns a fresh model on close, which
        // drops the cached lists and selections.
        get
        {
            if (_model == null)
            {
                _model = new UnionPowerModel();

            }

            return _model;
        }
        set
        {
            _model = value;
        }
    }

    public void reqTerritory()
    {
        ReqTerritory quest = new ReqTerritory();

        sendMessage(quest);
    }

    public void resTerritory(RMessage msg)
    {
        ResTerritory rest = msg.deserialize<ResTerritory>();

        // The list is not stored here; the event listener registered in initService handles it.
        GlobalED.dispatchEvent(EventId.onResUnionTerritoryMsg, rest.territoryList);
    }

    private void resTerritoryCb(BaseEvent evt)
    {
        // The type check guards against other payloads on the same event id.
        if (evt != null && evt.Data != null && evt.Data is List<TerritoryInfo>)
        {
            List<TerritoryInfo> picList = evt.Data as List<TerritoryInfo>;

            // When the view is closed, the list is not kept, so the next tab switch requests it
            // again.
            if (view != null && view.RootObject != null)
            {
                Model.unionCityList = picList;

                view.refreshCityListData();
            }
        }
    }

    public void reqOccupiedUser()
    {
        ReqOccupiedUser quest = new ReqOccupiedUser();

        sendMessage(quest);
    }

    public void resOccupiedUser(RMessage msg)
    {
        ResOccupiedUser rest = msg.deserialize<ResOccupiedUser>();
        // Stored even when the view is closed, so indexchangedCallBack will not request it again
        // while this model lives.
        Model.unionUnderList = rest.occupiedUserList;

        if (view != null && view.RootObject != null)
        {
            view.displayUnderList();
        }
    }

    public void changeSelectedCityType(int type,bool isAdd)
    {
        if (isAdd)
        {
            Model.addSelectedType(type);
        }
        else 
        {
            // Removing a type that was not selected returns false, and the redraw is skipped
            // because nothing changed.
            if (!Model.delSelectedType(type))
            {
                return; 
            }
        }

        if (view != null && view.RootObject != null)
        {
            view.displayCityList();
        }
    }

    public void closeView()
    {
        if (view != null && view.RootObject != null)
        {
            view.onCloseClick();
        }
    }
}
