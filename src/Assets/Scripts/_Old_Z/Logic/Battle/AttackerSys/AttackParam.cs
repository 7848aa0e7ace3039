/// <summary>一次碰撞攻击的参数 (AttackerSystem.StartAttackerOne): 攻击者/被攻击者, 双方碰撞体, 技能与攻击属性</summary>
public class AttackParam
{
    /// <summary>
    /// The two units of the collision; the colliders below belong to them in the same order.
    /// </summary>
    public Unit mAttacker;
    public Unit mBeAttacker;
    public UnitColliderEventMono mAttackCollider;
    public UnitColliderEventMono mBeHiterCollider;
    public SkillData mSkilldata;
    public ATKPropertyData mAtkdata;
}
