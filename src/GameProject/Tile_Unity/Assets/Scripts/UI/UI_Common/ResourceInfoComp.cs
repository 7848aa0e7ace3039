/*
 * Fills a resource-breakdown panel for four resources. DoStart hands the GameObject to
 * AutoSetGoProperty before it reads any ui_ field; nothing else in this class assigns those
 * fields. It then sets the localized labels and icon sprites and writes one value per resource for
 * each source row from a ResResourceBonus. The totals row is written last by diaplayView. Those
 * totals come from the current user's rise values in DataMgr, not from a sum of the rows above, so
 * totals and rows can come from different data.
 */
using Data;
using UnityEngine;
using UnityEngine.UI;
using Message;

/// <summary>
/// 资源信息
/// </summary>
public class ResourceInfoComp : ComponentEx
{
    //钢铁Icon
    public Image ui_SteelIcon;
    //水晶Icon
    public Image ui_CrystalIcon;
    //氢Icon
    public Image ui_HIcon;
    //水Icon
    public Image ui_WaterIcon;
    //钢铁名称
    public Text ui_SteelName;
    //水晶名称
    public Text ui_CrystalName;
    //氢名称
    public Text ui_HName;
    //水名称
    public Text ui_WaterName;
    //领地产量(lingdiChanLiang)
    public Text ui_LingdiChangLiang;
    //城建产量(chengjianChangLiang)
    public Text ui_ChengjianChangLiang;
    //同盟产量(tongmengChangLiang)
    public Text ui_TongmengChangLiang;
    //城池产量(chengchiChangLiang)
    public Text ui_ChengchiChangLiang;
    //官职加成(guanzhiChangLiang)
    public Text ui_GuanzhiChangLiang;
    //消耗(xiaohaoChangLiang)
    public Text ui_XiaohaoChangLiang;
    //钢铁领地(steelLingdi)
    public Text ui_SteelLingdi;
    //水晶领地(crystalLingdi)
    public Text ui_CrystalLingdi;
    //氢领地(hLingdi)
    public Text ui_HLingdi;
    //水领地(waterLingdi)
    public Text ui_WaterLingdi;
    //钢铁城建(steelChengjian)
    public Text ui_SteelChengjian;
    //水晶城建(crystalChengjian)
    public Text ui_CrystalChengjian;
    //氢城建(hChengjian)
    public Text ui_HChengjian;
    //水城建(waterChengjian)
    public Text ui_WaterChengjian;
    //钢铁同盟(steelTongmeng)
    public Text ui_SteelTongmeng;
    //水晶同盟(crystalTongmeng)
    public Text ui_CrystalTongmeng;
    //氢同盟(hTongmeng)
    public Text ui_HTongmeng;
    //水同盟(waterTongmeng)
    public Text ui_WaterTongmeng;
    //钢铁城池(steelChengchi)
    public Text ui_SteelChengchi;
    //水晶城池(crystalChengchi)
    public Text ui_CrystalChengchi;
    //氢城池(hChengchi)
    public Text ui_HChengchi;
    //水城池(waterChengchi)
    public Text ui_WaterChengchi;
    //钢铁官职(steelGuanzhi)
    public Text ui_SteelGuanzhi;
    //水晶官职(crystalGuanzhi)
    public Text ui_CrystalGuanzhi;
    //氢官职(hGuanzhi)
    public Text ui_HGuanzhi;
    //水官职(waterGuanzhi)
    public Text ui_WaterGuanzhi;
    //钢铁消耗(steelXiaohao)
    public Text ui_SteelXiaohao;
    //水晶消耗(crystalXiaohao)
    public Text ui_CrystalXiaohao;
    //氢消耗(hXiaohao)
    public Text ui_HXiaohao;
    //水消耗(waterXiaohao)
    public Text ui_WaterXiaohao;
    //资源产量(resTotal)
    public Text ui_ResTotal;
    //钢铁合计(steelTotal)
    public Text ui_SteelTotal;
    //水晶合计(crystalTotal)
    public Text ui_CrystalTotal;
    //氢合计(hTotal)
    public Text ui_HTotal;
    //水合计(waterTotal)
    public Text ui_WaterTotal;

    /// <summary>
    /// res must not be null, because every row reads from it. Each assignment stands on its own, so
    /// the row order matters only in that diaplayView runs last and overwrites nothing written
    /// here.
    /// </summary>
    public void DoStart(GameObject go, ResResourceBonus res)
    {
        // Runs before any ui_ field is read; this class assigns those fields nowhere else.
        AutoSetGoProperty(this, go);
        // Static labels: the names of the four resources and the row headers, each looked up
        // through BeanFactory.getLanguageContent by its own id.
        this.ui_SteelName.text = BeanFactory.getLanguageContent(10046);
        this.ui_CrystalName.text = BeanFactory.getLanguageContent(10047);
        this.ui_HName.text = BeanFactory.getLanguageContent(10048);
        this.ui_WaterName.text = BeanFactory.getLanguageContent(10049);
        this.ui_LingdiChangLiang.text = BeanFactory.getLanguageContent(10282);
        this.ui_ChengjianChangLiang.text = BeanFactory.getLanguageContent(10283);
        this.ui_TongmengChangLiang.text = BeanFactory.getLanguageContent(10284);
        this.ui_ChengchiChangLiang.text = BeanFactory.getLanguageContent(10285);
        this.ui_GuanzhiChangLiang.text = BeanFactory.getLanguageContent(10286);
        this.ui_XiaohaoChangLiang.text = BeanFactory.getLanguageContent(10287);
        this.ui_ResTotal.text = BeanFactory.getLanguageContent(10281);

        // Each Image gets the pic of the icon bean with its own id. The calls can be reordered
        // freely; only the pairing of id and Image matters.
        Res.Singleton.SetImageSprite(ui_SteelIcon, BeanFactory.getIconNameBeanById(1).pic);
        Res.Singleton.SetImageSprite(ui_WaterIcon, BeanFactory.getIconNameBeanById(4).pic);
        Res.Singleton.SetImageSprite(ui_CrystalIcon, BeanFactory.getIconNameBeanById(2).pic);
        Res.Singleton.SetImageSprite(ui_HIcon, BeanFactory.getIconNameBeanById(3).pic);


        // Appending string.Empty turns the value into its string form through concatenation. The
        // Lingdi, Chengjian, Chengchi, Xiaohao and Guanzhi rows show the raw number with no unit.
        ui_SteelLingdi.text = res.TerritoryProSteel + string.Empty;
        ui_CrystalLingdi.text = res.TerritoryProCrystal + string.Empty;
        ui_HLingdi.text =  res.TerritoryProH + string.Empty;
        ui_WaterLingdi.text = res.TerritoryProWater + string.Empty;

        // Only the Tongmeng row is divided by 100 and given a percent sign, so a UnionProSteel of
        // 2500 shows as 25%.
        ui_SteelTongmeng.text = res.UnionProSteel / 100 + "%";
        ui_CrystalTongmeng.text = res.UnionProCrystal / 100 + "%";
        ui_HTongmeng.text = res.UnionProH / 100 + "%";
        ui_WaterTongmeng.text = res.UnionProWater / 100 + "%";

        ui_SteelChengjian.text = res.BuildingProSteel + string.Empty;
        ui_CrystalChengjian.text = res.BuildingProCrystal + string.Empty;
        ui_HChengjian.text = res.BuildingProH + string.Empty;
        ui_WaterChengjian.text = res.BuildingProWater + string.Empty;

        ui_SteelChengchi.text = res.CityProSteel + string.Empty;
        ui_CrystalChengchi.text = res.CityProCrystal + string.Empty;
        ui_HChengchi.text = res.CityProH + string.Empty;
        ui_WaterChengchi.text = res.CityProWater + string.Empty;

        ui_SteelXiaohao.text = res.CostSteel + string.Empty;
        ui_CrystalXiaohao.text = res.CostCrystal + string.Empty;
        ui_HXiaohao.text = res.CostH + string.Empty;
        ui_WaterXiaohao.text = res.CostWater + string.Empty;

        ui_SteelGuanzhi.text = res.ChiefProSteel + string.Empty;
        ui_CrystalGuanzhi.text = res.ChiefProCrystal + string.Empty;
        ui_HGuanzhi.text = res.ChiefProH + string.Empty;
        ui_WaterGuanzhi.text = res.ChiefProWater + string.Empty;

        // Totals are written after all rows and do not come from res.
        diaplayView();
    }


    void diaplayView()
    {
        // Each total is the user's stored rise value for that resource, shown as is.
        // DataMgr.instance.user must be set by the time the panel opens.
        ui_SteelTotal.text = DataMgr.instance.user.steelRise.ToString();
        ui_CrystalTotal.text = DataMgr.instance.user.crystalRise.ToString();
        ui_HTotal.text = DataMgr.instance.user.HRise.ToString();
        ui_WaterTotal.text = DataMgr.instance.user.waterRise.ToString();
    }
}
