/*
 * Holds a list cell's button, name, count and type image, filled from a GameObject in DoStart;
 * updateData leaves them unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 进入技能试炼塔界面需要用到
/// </summary>
public class SkillListCell : ComponentEx {

    public Button skillButton;
    public Text ui_skillName;
    public Text ui_skillNum;
    public Image ui_skillTypeImage;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }

    public void updateData(int type ,int count)
    {

    }
}
