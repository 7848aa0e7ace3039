/*
 * One troop slot in a city's troop list. DoStart reads the troop at its index from the
 * CityTroopItem and fills in the soldier count, status text, greying and hero portrait, then
 * kengweiIsLock decides whether the slot is open. A click loads that city's filtered troops and
 * the clicked army's index into ArmyConfigCtr and opens the army configuration scene. If the army
 * is not in that list, it sends the building interface to the city where the troop currently is.
 */
using UnityEngine;
using UnityEngine.UI;


public class TroopInfoCellComponent : ComponentEx
{
    public Button ui_TroopInfoButton;
    public Transform ui_HeroItem;
    public Text ui_TroopStatusText;

    public Text ui_SoldierNumText;

    public Image ui_SoldierIconImage;

    private TroopHeroInfoComponent soldierCellComp;
    private int curIndex;
    private TroopItem curTroopItem;
    private TroopStatusDisplayType disType = TroopStatusDisplayType.birthplace;
    private CityTroopItem curCityTroopItem;



    public void DoStart(GameObject go, CityTroopItem cityTroopItem, int index)
    {
        this.AutoSetGoProperty(this, go);
        curIndex = index;
        curCityTroopItem = cityTroopItem;
        // index must be a valid position in cityTroopItem.troops.
        curTroopItem = cityTroopItem.troops[curIndex];
        // Clearing the listeners first keeps a reused button from calling onClick more than once
        // per click.
        ui_TroopInfoButton.onClick.RemoveAllListeners();
        ui_TroopInfoButton.onClick.AddListener(onClick);
        ui_SoldierNumText.text = curTroopItem.totalSoldier + "";
        // The slot counts as outstation when its troop belongs to a different city than the one
        // this list shows.
        if (cityTroopItem != null && curTroopItem.troop != null && cityTroopItem.city.uId != curTroopItem.troop.cityId)
        {
            disType = TroopStatusDisplayType.outstation;
        }
        else
        {
            disType = TroopStatusDisplayType.birthplace;
        }

        if (curTroopItem.troop == null)
        {
            gameObject.setToGrayIncludeChilds<Image>(false);
        }
        else
        {
            // The slot is greyed whenever a troop's status is anything other than wait.
            gameObject.setToGrayIncludeChilds<Image>(curTroopItem.getStatus(disType) != HeroStatusType.wait);
        }
        
        if (curTroopItem.troop != null)
        {
            // This check compares the troop's cityId with the item's cityId, not with the
            // displayed city's uId as above.
            if (curTroopItem.troop.cityId == curTroopItem.cityId)
            {
                ui_TroopStatusText.text = curTroopItem.statusText(TroopStatusDisplayType.birthplace);
            }
            else
            {
                ui_TroopStatusText.text = curTroopItem.statusText(TroopStatusDisplayType.outstation); 
            }
        }
        soldierCellComp = new TroopHeroInfoComponent();
        // Without hero data the count, status and soldier icon are hidden, but the hero component
        // is still started below.
        if (curTroopItem.showHeroData == null)
        {
            ui_SoldierNumText.gameObject.SetActive(false);
            ui_TroopStatusText.gameObject.SetActive(false);
            ui_SoldierIconImage.gameObject.SetActive(false);
        }
        soldierCellComp.DoStart(ui_HeroItem.gameObject,curTroopItem.showHeroData, TroopHeroInfoComponent.TroopHeroInfoType.normal);
        kengweiIsLock();
    }

    private void kengweiIsLock()
    {
        bool isUnlock = true;
        var type = RegionMapManager.instance.GetMapElementTypeById(curCityTroopItem.city.elementType);
        if (type == EnumMapElementType.FenJiDi || type == EnumMapElementType.ZhuJiDi)
        {
            Message.CityBuff buff = SingletonEx<DataMgr>.instance.getCityBuff(curCityTroopItem.city.uId);
            // A null buff counts as zero slots. With a troopsCount of 3, indices 0 to 2 stay open
            // and indices 3 and up are locked and not clickable. Other city types are always
            // unlocked.
            if (curIndex > (buff != null ? buff.troopsCount : 0) - 1)
            {
                isUnlock = false;
                ui_TroopInfoButton.interactable = false;
            }
            else
            {
                ui_TroopInfoButton.interactable = true;
            }
        }
        soldierCellComp.isLock(isUnlock, curIndex);
    }

    public void refreshView()
    {
        soldierCellComp.displayView(curTroopItem.showHeroData);
        kengweiIsLock();
    }

    public void onClick()
    {
        SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops = SingletonEx<ArmyConfigCtr>.instance.filterCityArmy(curCityTroopItem.troops);
        SingletonEx<ArmyConfigCtr>.instance.Model.curCity = curCityTroopItem.city;
        int curClickIndex = SingletonEx<ArmyConfigCtr>.instance.Model.getIndexByArmy(curTroopItem.army);
        // An empty list, an index past the end, or a negative index all mean the army is not in
        // this city's filtered list.
        if (SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops.Count == 0 || SingletonEx<ArmyConfigCtr>.instance.Model.curCityTroops.Count <= curClickIndex || curClickIndex < 0)
        {
            if (curTroopItem.troop != null)
            {
                SingletonEx<BuildingInterfaceCtr>.instance.toCityCurTroopIn(curTroopItem.troop.curCityId);
            }
            return;
        }
        if(curTroopItem.type != EnumMapElementType.ZhuJiDi && curTroopItem.type != EnumMapElementType.FenJiDi && curTroopItem.troop == null)
        {
            return;
        }
        // The model fields are set before PushScene, so the army configuration scene opens on this
        // city and army.
        SingletonEx<ArmyConfigCtr>.instance.Model.CurIndex = curClickIndex;
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_ArmyConfig, typeof(SceneNormal));
    }
}
