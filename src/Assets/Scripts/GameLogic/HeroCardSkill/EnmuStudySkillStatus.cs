/// <summary>
/// 技能学习界面中某个技能对当前武将的学习状态
/// </summary>
public enum EnmuStudySkillStatus
{
    avalid = 0,          // 可学习
    isStudy = 1,         // 已学习
    isNotConfirm = 2     // 兵种不符
}
