/*
 * Draws one hero card from a c_HeroData. DoStart binds the child widgets, ensures a ZUIGesture and
 * hides the status and countdown texts. updateData and displayView fill in the avatar, name,
 * level, soldier level and the soldier-type and quality sprites, then choose a single status line
 * by priority. The card's own listener methods are empty, so it handles no clicks itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseHeroItem : ComponentEx
{
    public c_HeroData hero;
    public Button heroButton;

    public Image ui_HeroImage;//头像
    public Text ui_NameText;//名称
    public Text ui_LvText;//等级
    public Text ui_GongjiJuliText;//攻击距离
    public Text ui_zhuangtaiText;//英雄状态
    public Text ui_daojishiText;//倒计时
    public Image ui_daibingleixing;//带兵类型
    public Image ui_StarImage;//星级
    public UIScrollRectEx ui_StarListView;
    public Image ui_jipinImage;//英雄品阶
    public Transform ui_StarListPanel;
    public Text ui_TroopTypeText;//兵种

    // tagImage 标签
    public Image tagImg;

    public ZUIGesture uiGesture;//手势

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        gameObject.SetActive(true);
        uiGesture = gameObject.getOrAddComponent<ZUIGesture>();
        isShowStatus(false);
        ui_daojishiText.gameObject.SetActive(false);
    }

    public void updateData(c_HeroData heroData)
    {
        addListeners();

        displayView(heroData);
    }


    public void isShowStatus(bool isShow = true)
    {
        ui_zhuangtaiText.gameObject.SetActive(isShow);
    }

    public void setStatusText(string status)
    {
        // An empty or null status hides the label instead of showing blank text.
        if (status.isNullOrEmpty())
        {
            isShowStatus(false);
        }
        else
        {
            isShowStatus(true);
            ui_zhuangtaiText.text = status;
            ui_zhuangtaiText.color = Color.red;
        }
    }
    void addListeners()
    {
        removeListeners();
    }
    // 点击英雄头像
    void onClickHeroButton()
    {
    }
    void removeListeners()
    {
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void displayView(c_HeroData heroData)
    {
        hero = heroData;

        // With null data the hero field is cleared, but every widget keeps what it showed before.
        if (heroData != null)
        {
            ui_HeroImage.gameObject.SetActive(true);
            ui_TroopTypeText.gameObject.SetActive(false);

            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_HeroImage, hero.heroConfig.avatarPic);
            ui_NameText.text = hero.heroConfig.name;
            ui_LvText.text = "Lv." + hero.Level;
            ui_GongjiJuliText.text = hero.SoldierLevel.ToString();
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_daibingleixing, hero.soldierPic);

            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_jipinImage, hero.qualityPic);


            SkillModel makeSkill = null;
            if (heroData.heroConfig.makeSkill > 0)
            {
                makeSkill = new SkillModel(heroData.heroConfig.makeSkill);
            }


            string status = string.Empty;
            // The first matching rule sets the status: in the troop, then a second or wake skill,
            // then protected, then level above 1. A protected level 5 hero outside the troop shows
            // text 30106.
            if (hero.IsInTroop)//  是否当前队伍上的英雄
            {
                status = BeanFactory.getLanguageContent(10068);
            }
            else if (hero.heroSD.secondSkillCId > 0 || hero.heroSD.wakeSkillCId > 0)
            {
                status = BeanFactory.getLanguageContent(10184);
            }
            else if (hero.heroSD.@protected)
            {
                status = BeanFactory.getLanguageContent(30106);
            }
            else if (hero.Level > 1)
            {
                status = BeanFactory.getLanguageContent(30107);
            }
            else
            {
                status = string.Empty;
            }
            ui_zhuangtaiText.text = status;
            ui_zhuangtaiText.color = Color.red;
            // Unlike setStatusText, this shows the label even when the status is empty.
            ui_zhuangtaiText.gameObject.SetActive(true);
        }
    }
}
