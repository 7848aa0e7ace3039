/*
 * Shows one toggle row in the city-type filter: a guard bean's land name, small icon and level,
 * plus how many of the union's cities have that type. Turning the toggle on or off reports the
 * bean's t_id to UnionPowerCtr, which adds or removes it as a selected type, but only after the
 * count is non-zero. SetTypeNum updates the count and replays the toggle's current state, so a
 * type that was switched on before data arrived takes effect once its cities are counted.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using Data.Beans;

public class UnionCityTypeCellComponent : ComponentEx
{
    public Toggle ui_TypeToggle;
    public Image ui_TypeIcon;
    public Text ui_TypeName;
    public Text ui_LvTxt;
    public Text ui_TypeNum;
    //---------------------------

    private t_guardBean _bean;
    /// <summary>
    /// Starts at 0 on every DoStart. UnionPowerView raises it one city at a time through
    /// SetTypeNum.
    /// </summary>
    public int _typeNum = 0;

    public void DoStart(GameObject go, t_guardBean bean)
    {
        this.AutoSetGoProperty(this, go);

        _bean = bean;
        _typeNum = 0;

        t_landNameBean nameBean = BeanFactory.getLandNameBeanById(_bean.t_id);
        t_icon_buildingBean info = BeanFactory.getIconBuildingBean(_bean.t_id);


        // If either bean is missing, the row is left unfilled and no toggle listener is attached.
        if (nameBean == null || info == null)
        {
            return;
        }

        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_TypeIcon, info.iconSmall);

        ui_TypeName.text = nameBean.name;
        ui_LvTxt.text = "Lv." + _bean.landLv;
        ui_TypeNum.text = _typeNum.ToString();
        ui_TypeToggle.isOn = false;
        ui_TypeToggle.onValueChanged.AddListener(togChanged);
    }
         
    public void togChanged(bool isTog)
    {
        // A type with no cities is ignored. The view's select-all turns every toggle on before
        // counts exist, and this check keeps those changes from reaching the controller.
        if (_typeNum == 0)
        {
            return;
        }
        SingletonEx<UnionPowerCtr>.instance.changeSelectedCityType(_bean.t_id,isTog);
    }

    public void SetTypeNum(int num)
    {
        _typeNum = num;
        ui_TypeNum.text = _typeNum.ToString();

        // Re-applies the current toggle state. If the toggle is on, the type is added (duplicates
        // are ignored) and the city list is redrawn.
        togChanged(ui_TypeToggle.isOn);
    }

    public void setTogStatus(bool status)
    {
        if (ui_TypeToggle != null)
        {
            ui_TypeToggle.isOn = status;
        }
    }
}
