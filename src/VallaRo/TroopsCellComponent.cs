/*
 * Shows one troop slot in the troop row. DoStart binds to a cloned object and chooses whether the
 * troop is shown as away from or at its home city. It greys the button unless the troop is
 * waiting, fills the labels and a hero sub-component, and clicking opens the detail panel on the
 * dispatch view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Data.Beans;

public class TroopsCellComponent : ComponentEx
{
    public Transform ui_WarnImage;
    public Text ui_WarnText;
    public Button ui_TroopInfoButton;
    public Transform ui_HeroItem;
    public Text ui_troopIndex;
    public Text ui_TroopStatusText;
    public Text ui_SoldierNumText;
    public Image ui_SoldierIconImage;

    public TroopItem troop;
    public CityTroopItem cityTroopItem;
    TroopStatusDisplayType disType;

    public TroopsCellComponent()
    {
    }

    public void DoStart(GameObject go, TroopItem troop, CityTroopItem cityTroop)
    {
        AutoSetGoProperty<TroopsCellComponent>(this, go);

        // Clearing first leaves only this cell's onClick on the button.
        ui_TroopInfoButton.onClick.RemoveAllListeners();
        ui_TroopInfoButton.onClick.AddListener(onClick);
        this.troop = troop;
        cityTroopItem = cityTroop;

        // Shown as away from home when the troop's cityId differs from the listed city's uId. A
        // null city item or null troop data falls back to home.
        if (cityTroop != null && troop.troop != null && cityTroop.city.uId != troop.troop.cityId)
        {
            disType = TroopStatusDisplayType.outstation;
        }
        else
        {
            disType = TroopStatusDisplayType.birthplace;
        }
        
        //是否需要调整为灰色
        ui_TroopInfoButton.gameObject.setToGrayIncludeChilds<Image>(troop.getStatus(disType) != HeroStatusType.wait);
        // Shown one-based, so uid 0 displays as "1".
        ui_troopIndex.text = (troop.army.uid + 1).ToString();
        ui_TroopStatusText.text = this.troop.statusText(disType);

        ui_SoldierNumText.text = troop.totalSoldier.ToString();

        TroopHeroInfoComponent heroInfoComp = new TroopHeroInfoComponent();
        heroInfoComp.DoStart(ui_HeroItem.gameObject, troop.showHeroData, TroopHeroInfoComponent.TroopHeroInfoType.normal);
        bool isCanPaibing = heroInfoComp.isCanPaiBing;

        this.isShowWarnInfo();
    }

    #region private

    public void isShowWarnInfo()
    {
        bool isShowWarn = false;
        ui_WarnImage.gameObject.SetActive(isShowWarn);
        if (isShowWarn)
        {
            ui_WarnText.text = BeanFactory.getLanguageContent(10036);
        }
    }

    public void onClick()
    {
        // A new detail component fills the dispatch view's shared troop info panel on each click.
        TroopItemDetailInfo troopsInfoComp = new TroopItemDetailInfo();
        troopsInfoComp.DoStart(PaibingCtr.instance.view.ui_PanelTroopInfo.gameObject, this.troop, cityTroopItem);

        // While the newbie guide is open, a global event carrying the current scene name is
        // dispatched after the panel is filled.
        if (NewbieCtr.instance.isGuideOpen)
        {
            GlobalED.Singleton.ED.dispatchEvent(5000014, SceneEx.Current.SceneName);
        }
    }

    #endregion
}
