/*
 * Holds the city screen's shared state: a lazily created CityViewModel, the live CityView that the
 * view registers while it exists, and the troop strength shown on city panels.
 */
using System.Collections.Generic;
public class CityViewCtr : Controller<CityViewCtr>
{
    public CityView view;
    private CityViewModel _model = null;

    public CityViewModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new CityViewModel();
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    /// <summary>
    /// Sums totalSoldier for each troop from getValidTroops whose birthplace status is not dispath.
    /// For example, troops of 300, 200 (dispatched) and 100 give 400, and an empty list gives 0.
    /// </summary>
    public int jisuanbingli(CityTroopItem curCityInfo)
    {
        List<TroopItem> myCityTroops = new List<TroopItem>();
        myCityTroops = curCityInfo.getValidTroops();
        int bingli = 0;
        for (int i = 0; i < myCityTroops.Count; ++i)
        {
            TroopItem item = myCityTroops[i];
            if (item.getStatus(TroopStatusDisplayType.birthplace) != HeroStatusType.dispath)
            {
                bingli += item.totalSoldier;
            }
        }

        return bingli;
    }

    public void reDisplayView()
    {
        SingletonEx<CityViewCtr>.instance.view.displayAllCity();
    }

}
