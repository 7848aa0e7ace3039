using UnityEngine;

/// <summary>单位身上的一个 buff: 类型, buff 表数据, 来源技能与攻击属性; Init 按攻击属性重置持续时间与生效间隔</summary>
public class UBuffContainer
{
    public BuffEnum mBuffEnum;
    public BuffData mData;
    public SkillData mSkillData;
    public ATKPropertyData mAtkData;
    public RaycastHit mRayHit;
    public Unit mFrom;
    /// <summary>有持续时间 (bufftime &gt; 0) 才计时结束</summary>
    public bool mIsUseTime;
    public double mLeftTime;
    /// <summary>到下次生效 (持续伤害) 的时间</summary>
    public double mPreWorkTime;

    public void Init()
    {
        if (mAtkData == null)
        {
            mIsUseTime = false;
            mLeftTime = 0;
            mPreWorkTime = 0;
            return;
        }
        mIsUseTime = mAtkData.bufftime > 0;
        mLeftTime = mAtkData.bufftime;
        mPreWorkTime = mAtkData.buffeffectiveTime;
    }
}

/// <summary>单位的一个 buff 特效挂点 (脚底/身体/头顶) 与正在显示的 buff 和特效</summary>
public class BuffEffectContainer
{
    public GameObject mRootPos;
    public UBuffContainer mBuff;
    public GameObject mEffect;
}
