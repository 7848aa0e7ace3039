/*
 * Fills one skill slot of the hero detail screen. The skill comes from the owned hero at skillPos,
 * or from the configured skill id when hero is null. The icon, quality frame and level are shown
 * only when a skill config was found. The slot is greyed as needed, and its button is rewired to
 * onClick, which acts only for an owned hero on an open slot.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;

namespace Priveza
{
    /// <summary>
    /// 武将详情界面的一个技能栏 (技能位 1 首技能 2 第二技能 3 觉醒技能), 节点同 BaseSkillItem: skillImage / skillQualityImage / numText
    /// 未开放的技能栏, 或武将未觉醒时的觉醒技能栏, 置灰显示; 点击自己武将的技能栏: 有技能时打开技能详情 (升级/遗忘),
    /// 开放的空技能栏打开学习技能列表
    /// </summary>
    public class HeroSkillInfoComp : ComponentEx
    {
        public Image ui_skillImage;
        public Image ui_skillQualityImage;
        public Text ui_numText;

        public SkillModel skillModel;
        public Hero hero;
        public int skillPos;
        public bool isOpen;

        //hero 为空时(未拥有的武将) skillCId 取自武将配置, 按配置技能显示
        public void DoStart(GameObject go, int skillCId, bool isOpen, bool canUseWakeSkill, int skillPos, Hero hero)
        {
            AutoSetGoProperty(this, go);
            this.hero = hero;
            this.skillPos = skillPos;
            this.isOpen = isOpen;
            skillModel = null;
            if (skillCId > 0)
            {
                // With a hero, skillCId only decides whether a model is built, and the skill comes
                // from the hero at skillPos. Without one, the id is split by 100: 10203 becomes
                // SkillModel(102, 3).
                skillModel = hero != null ? new SkillModel(hero, skillPos) : new SkillModel(skillCId / 100, skillCId % 100);
            }
            bool hasSkill = skillModel != null && skillModel.skillConfig != null;
            setActive(ui_skillImage, hasSkill);
            setActive(ui_skillQualityImage, hasSkill);
            setActive(ui_numText, hasSkill);
            if (hasSkill)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillImage, skillModel.skillPic);
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_skillQualityImage, skillModel.skillQualityPic);
                if (ui_numText != null)
                {
                    ui_numText.text = "Lv." + skillModel.skillConfig.level;
                }
            }
            // Greyed when the slot is closed, or when it is slot 3 and canUseWakeSkill is false.
            // The other slots ignore canUseWakeSkill.
            go.setToGrayIncludeChilds<Image>(!isOpen || (skillPos == 3 && !canUseWakeSkill));
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                // Clearing first keeps repeated DoStart calls on the same object from stacking
                // click handlers.
                button.onClick.RemoveAllListeners();
                button.onClick.AddListener(onClick);
            }
        }

        private void onClick()
        {
            // Slots of unowned heroes and closed slots do nothing on click.
            if (hero == null || !isOpen)
            {
                return;
            }
            if (skillModel != null && skillModel.skillConfig != null)
            {
                SingletonEx<CommonCtr>.instance.showSkillDetailWithUserHero(hero, skillPos);
            }
            else
            {
                SingletonEx<StudySkillListCtr>.instance.show(hero.uId, skillPos);
            }
        }

        private static void setActive(Component c, bool active)
        {
            if (c != null)
            {
                c.gameObject.SetActive(active);
            }
        }
    }
}
