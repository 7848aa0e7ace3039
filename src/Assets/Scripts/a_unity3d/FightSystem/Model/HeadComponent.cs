/*
 * Builds the per-hero portrait shown in battle. HeadIconData copies a WarHero's position, starting
 * level and starting troops, and looks up the name and battle avatar in the hero table.
 * HeadComponent binds to child nodes by name, keeps its own troop count starting from
 * soldierTotal, and refreshes a fill bar and a number on every change. Skill names and buff
 * descriptions appear as tips that hide after TipTime, and each kind of tip restarts its own
 * timer.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using Data.Beans;

/// <summary>战斗小头像的数据: 站位, 英雄, 名字, 头像, 初始兵力</summary>
public class HeadIconData
{
    public int batpos;
    public long heroId;
    public int cId;
    public string name;
    public string icon;
    public int level;
    public int soldierTotal;

    public void init(WarHero hero)
    {
        batpos = hero.pos;
        heroId = hero.heroId;
        cId = hero.cId;
        level = hero.levelBegin;
        soldierTotal = hero.soldierBegin;
        t_herolistBean bean = BeanFactory.getHerolistBean(hero.cId);
        // A missing table row leaves the name and icon empty instead of failing.
        name = bean != null ? bean.name : string.Empty;
        icon = bean != null ? bean.avatarBattle : string.Empty;
    }
}

/// <summary>
/// 战斗界面上一个英雄的小头像 (节点 head_N / head__N): 头像 icon, 名字 name, 兵力条 hp 与数字 hpText,
/// 技能释放提示 skill (技能名), buff 提示 buff; 提示显示 1 秒
/// </summary>
public class HeadComponent
{
    private GameObject mRoot;
    private HeadIconData mData;
    private int mCurSoldier;
    private Image mHp;
    private Text mHpText;
    private GameObject mSkill;
    private Text mSkillText;
    private GameObject mBuff;
    private Text mBuffText;
    private long mSkillTimer;
    private long mBuffTimer;

    private const float TipTime = 1f;

    public void DoStart(GameObject _root, HeadIconData _data)
    {
        mRoot = _root;
        mData = _data;
        mCurSoldier = _data.soldierTotal;
        // Each lookup may find nothing; a missing node leaves its field null, and every later use
        // checks for that.
        Image icon = FindComp<Image>("icon");
        if (icon != null) Res.Singleton.SetImageSprite(icon, _data.icon);
        Text name = FindComp<Text>("name");
        if (name != null) name.text = _data.name;
        mHp = FindComp<Image>("hp");
        mHpText = FindComp<Text>("hpText");
        mSkill = mRoot.FindGameObject("skill");
        // The skill and buff nodes serve both as the tip object that is toggled and as the Text
        // that holds its content.
        mSkillText = FindComp<Text>("skill");
        mBuff = mRoot.FindGameObject("buff");
        mBuffText = FindComp<Text>("buff");
        if (mSkill != null) mSkill.SetActive(false);
        if (mBuff != null) mBuff.SetActive(false);
        ShowHp();
    }

    /// <summary>兵力变化</summary>
    public void UpdateHP(int _change)
    {
        // The lower bound is 0; the upper bound is soldierTotal unless the new value is higher, so
        // gains above the start are kept. With a total of 1000: from 200, a change of -300 gives
        // 0; from 900, a change of +200 gives 1100.
        mCurSoldier = Mathf.Clamp(mCurSoldier + _change, 0, Mathf.Max(mData.soldierTotal, mCurSoldier + _change));
        ShowHp();
    }

    /// <summary>这个英雄释放了技能: 显示技能名</summary>
    public void updateSkillRelease(UnitPlayer _player)
    {
        c_WarSkillEffect skill = _player.Skill;
        // Falls back to an empty name when the unit has no skill or the skill has no table row.
        string text = skill != null && skill.bean != null ? skill.bean.name : string.Empty;
        mSkillTimer = ShowTip(mSkill, mSkillText, text, mSkillTimer);
    }

    /// <summary>这个英雄身上的 buff 效果: 显示效果描述</summary>
    public void UpdateBuff(WarEffectData _data)
    {
        // Effects without a description show no tip.
        if (string.IsNullOrEmpty(_data.desc))
        {
            return;
        }
        mBuffTimer = ShowTip(mBuff, mBuffText, _data.desc, mBuffTimer);
    }

    private void ShowHp()
    {
        // The fill is current troops over starting troops; a zero total shows an empty bar instead
        // of dividing by zero.
        if (mHp != null) mHp.fillAmount = mData.soldierTotal > 0 ? (float)mCurSoldier / mData.soldierTotal : 0f;
        if (mHpText != null) mHpText.text = mCurSoldier.ToString();
    }

    private long ShowTip(GameObject _go, Text _text, string _content, long _timer)
    {
        if (_go == null)
        {
            // Without the node, no timer starts and the previous timer id is kept.
            return _timer;
        }
        if (_text != null) _text.text = _content;
        _go.SetActive(true);
        // Stopping the old timer lets a new tip stay up for a full TipTime instead of being hidden
        // early by the previous tip's timer.
        Singleton<TimeInfoMgr>.instance.StopTimer(_timer);
        return Singleton<TimeInfoMgr>.instance.AddTimer(TipTime, () =>
        {
            // Unity's null check also covers a node destroyed before the timer fires.
            if (_go != null) _go.SetActive(false);
        }, 1, string.Empty);
    }

    private T FindComp<T>(string _name) where T : Component
    {
        GameObject go = mRoot.FindGameObject(_name);
        return go != null ? go.GetComponent<T>() : null;
    }
}

/// <summary>战斗头像组件 (FightView 只为它留了按站位的表, 没有使用)</summary>
public class HeadIconComponent
{
}
