/*
 * Holds the SkillModel the skill screen displays and rebuilds it from a SkillInfo on each setModel
 * call.
 */
using Message;
using UnityEngine;

public class YanJiuSkillModel
{
    public SkillModel skillMode;

    public YanJiuSkillModel()
    {

    }

    /// <summary>
    /// 设置UI显示用的Data
    /// </summary>
    public void setModel(SkillInfo skillInfo)
    {
        skillMode = new SkillModel(skillInfo);
    }
}
