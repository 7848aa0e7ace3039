/*
 * Fills a large card for one high-rank hero from a c_HeroData and plays its reveal. DoStart binds
 * the fields and writes level, range, name, cost and four sprites. It then starts a DOTween
 * scale-and-spin and a UI sound. When the scale tween ends, the newbie guide's mask is hidden if
 * the guide is open at index 8.
 */
using UnityEngine;
using UnityEngine.UI;

using Data.Beans;
using Message;
using DG.Tweening;

public class HightLevHeroCellComponent : ComponentEx
{
    public Image ui_HerocardImage;
    public Image ui_HeroBigIcon;
    public Text ui_SoldierNumText;
    public Text ui_HeroLvText;
    public Text ui_SoldierLvText;
    public Text ui_HeroName;
    public Text ui_CostText;
    public Image ui_SoldierType;
    public Image ui_StarLv;
    public Image ui_SoldierDingwei;

        
        
    c_HeroData data;

    public void DoStart(GameObject go, c_HeroData info)
    {
        this.AutoSetGoProperty(this, go);
        data = info;
        displayHeroInfo();
        ScaleChangeFlash();
        playGetHightHeroMusic();
    }

    void displayHeroInfo()
    {
        // The soldier count is not shown here; the field always reads "--".
        ui_SoldierNumText.text = "--";
        // For example, Level 12 gives "Lv. 12", and a cost of 3 gives "Cost 3" below.
        ui_HeroLvText.text = "Lv. "+data.Level;
        ui_SoldierLvText.text = data.attackDistance.ToString();
        ui_HeroName.text = data.heroConfig.name;
        ui_CostText.text = "Cost "+data.heroConfig.cost;
        Res.Singleton.SetImageSprite(ui_HeroBigIcon, data.heroConfig.big_card);
        Res.Singleton.SetImageSprite(ui_SoldierType, data.soldierPic);
        Res.Singleton.SetImageSprite(ui_SoldierDingwei, data.heroConfig.tag);
        Res.Singleton.SetImageSprite(ui_StarLv, data.qualityPic);
        
    }


    void ScaleChangeFlash()
    {
        
        // The card grows from half size to full over 1 second while spinning 360 degrees about Y
        // in half a second. FastBeyond360 lets the full turn play instead of resolving to no
        // rotation.
        ui_HerocardImage.transform.localScale = new Vector3(0.5f, 0.5f, 1);

        ui_HerocardImage.transform.DOScale(new Vector3(1f, 1f, 1f), 1f).OnComplete(() => 
        {
            if (SingletonEx<NewbieCtr>.instance.isGuideOpen&&SingletonEx<NewbieCtr>.instance.curIndex==8)
            {
                SingletonEx<NewbieCtr>.instance.displayMask(false);
            }

        });
        ui_HerocardImage.transform.DOLocalRotate(new Vector3(0, 360, 0), 0.5f, RotateMode.FastBeyond360);
    }

    void playGetHightHeroMusic()
    {
        SingletonBehaviour<AudioManager>.Singleton.PlayUIMusicById(4);
    }

}
