/*
 * Plays a war report back round by round. EnterTheBattle loads the report into FightModel and
 * pushes the fight scene; once the view exists, StartAtferView schedules the first round after a
 * short delay. Each round is handed to FightView, and handleOneSkillEnd and handleOneStepEnd move
 * on to the next skill and the next round, advancing stepIndex until the result is shown. HP and
 * buff results go out as events on BattleSystem.instance's event system, and mShowDoneSkills keeps
 * a skill's results from being applied twice. FightModel holds the report, a position-to-hero
 * table and the pooled scene models.
 */
using System.Collections.Generic;
using UnityEngine;
using Message;

/// <summary>
/// 战报回放控制器: EnterTheBattle(战报) 打开战斗界面 (FightMainInterface), 界面与战斗场景准备好后 (StartAtferView)
/// 逐回合 (ProcessStep) 交给 FightView 播放, 每个技能播放完 (handleOneSkillEnd) 播下一个, 全部回合播完显示结果
/// </summary>
public class FightCtr : Controller<FightCtr>
{
    public FightView view;
    /// <summary>界面已退出 (回调不再处理)</summary>
    public bool isExit = true;

    private FightModel _model;
    public FightModel Model
    {
        get
        {
            // Created on first access, so Model never returns null.
            if (_model == null) _model = new FightModel();
            return _model;
        }
    }

    /// <summary>正在播放的技能, 以及已经显示过血量/buff 结果的技能</summary>
    private c_WarSkillEffect mCurShowSkill;
    /// <summary>
    /// Whoever shows a skill's results early calls ShowWarSkillEnd, so handleOneSkillEnd applies
    /// only results that are not yet marked and nothing is shown twice.
    /// </summary>
    private List<c_WarSkillEffect> mShowDoneSkills = new List<c_WarSkillEffect>();
    /// <summary>
    /// Id of the delayed timer that starts the first round; it is stopped before rescheduling and
    /// in DestoryByHand.
    /// </summary>
    private long mStepTimerId;

    /// <summary>进入战斗回放</summary>
    public void EnterTheBattle(WarReport report)
    {
        if (report == null)
        {
            Debug.LogError("EnterTheBattle: report is null");
            return;
        }
        // Rebuilds the hero table and resets stepIndex to 0 before the fight scene loads.
        Model.SetWarReport(report);
        // Clear skill tracking left over from a previous replay.
        mCurShowSkill = null;
        mShowDoneSkills.Clear();
        RegionMapManager.instance.isHideRegionMap(true);
        BattleReportView reportView = SingletonEx<BattleReportCtr>.instance.view;
        if (reportView != null && reportView.RootObject != null)
        {
            reportView.RootObject.SetActive(false);
        }
        Singleton<SceneManagerEx>.instance.PushScene(StrFixedScene.Scene_FightMainInterface, typeof(SceneNormal));
    }

    /// <summary>界面与战斗单位创建完毕: 显示头像, 播放开始特效, 然后开始第一回合</summary>
    public void StartAtferView()
    {
        if (view == null)
        {
            return;
        }
        view.GenaralHeadIcon();
        view.ShowStarFight();
        // Stopping any pending timer means calling this twice cannot schedule round one twice;
        // playCurStep runs after 1.0 seconds.
        Singleton<TimeInfoMgr>.instance.StopTimer(mStepTimerId);
        mStepTimerId = Singleton<TimeInfoMgr>.instance.AddTimer(1.0f, playCurStep, 1, string.Empty);
    }

    private void playCurStep()
    {
        if (isExit || view == null)
        {
            return;
        }
        // stepIndex counts finished rounds. With stepall = 3, indices 0..2 play rounds shown as
        // 1..3, and the call that comes after the third handleOneStepEnd (stepIndex 3) shows the
        // result instead.
        if (Model.stepIndex < Model.stepall)
        {
            view.setCurRoundNum(Model.stepIndex + 1);
            view.showAllAttackStage(Model.steps[Model.stepIndex]);
        }
        else
        {
            view.ShowResult();
        }
    }

    /// <summary>一个回合 (军师技能 + 普通攻击 + buff 结算) 播完</summary>
    public void handleOneStepEnd(object param)
    {
        // Advance first, so the round_PerStepEnd event carries the index of the round about to
        // play.
        Model.stepIndex++;
        handleBatProcess(EvtId.round_PerStepEnd, Model.stepIndex);
        playCurStep();
    }

    /// <summary>一个技能的表现时间到: 没显示过的结果补上, 然后播放下一个</summary>
    public void handleOneSkillEnd(object param)
    {
        if (isExit || view == null)
        {
            return;
        }
        // Results may already have been shown during the animation; only unmarked skills get their
        // HP and buff results applied here, and they are then marked.
        if (mCurShowSkill != null && !isShowDoneCurWarSkill(mCurShowSkill))
        {
            foreach (HP_evt hp in mCurShowSkill.hpInfo)
            {
                handleRound_UI_HP(hp);
            }
            foreach (WarEffectData eff in mCurShowSkill.effects)
            {
                handleBatProcess(EvtId.round_ui_buff, eff);
            }
            ShowWarSkillEnd(mCurShowSkill);
        }
        // Broadcast even when no skill is current (the param is then null), then ask the view for
        // its next skill.
        handleBatProcess(EvtId.round_PerSkillEnd, mCurShowSkill);
        view.ShowOneSkill();
    }

    /// <summary>开始播放一个技能; 界面上的真实剩余兵力立即按结果计算 (用来检查表现的血量是否对得上)</summary>
    public void addCurShowWarSkill(c_WarSkillEffect skill)
    {
        mCurShowSkill = skill;
        // True remaining counts follow the report at once, whatever the animation shows. Negative
        // batPos is our side: changeHp -120 at batPos -2 lowers remainMySoldierTrueNum by 120.
        if (view == null || skill.hpInfo == null)
        {
            return;
        }
        foreach (HP_evt hp in skill.hpInfo)
        {
            if (hp.batPos < 0)
            {
                view.remainMySoldierTrueNum += hp.changeHp;
            }
            else
            {
                view.remainEnemySoldierTrueNum += hp.changeHp;
            }
        }
    }

    /// <summary>技能的结果 (血量, buff) 是否已经显示过</summary>
    public bool isShowDoneCurWarSkill(c_WarSkillEffect skill)
    {
        return mShowDoneSkills.Contains(skill);
    }

    public void ShowWarSkillEnd(c_WarSkillEffect skill)
    {
        // Marking the same skill twice keeps a single entry.
        if (!mShowDoneSkills.Contains(skill))
        {
            mShowDoneSkills.Add(skill);
        }
    }

    /// <summary>兵力变化: 通知界面, 兵力打光的英雄的士兵死亡</summary>
    public void handleRound_UI_HP(HP_evt hpEvent)
    {
        if (isExit)
        {
            return;
        }
        // The view is notified first; then the per-position troop count is updated, which kills
        // the hero's soldiers once it reaches zero.
        handleBatProcess(EvtId.round_UI_HP, hpEvent);
        if (BattleSystem.instance != null && BattleSystem.instance.mRoleSys != null)
        {
            BattleSystem.instance.mRoleSys.ChangeHeroSoldier(hpEvent.batPos, hpEvent.changeHp);
        }
    }

    /// <summary>战斗过程事件, 派发给监听者 (FightView)</summary>
    public void handleBatProcess(string evtId, object param)
    {
        // Events are dropped once the battle system is gone, so calls that arrive after teardown
        // do nothing.
        if (isExit || BattleSystem.instance == null)
        {
            return;
        }
        BattleSystem.instance.mEventSys.BroadcastEvent(evtId, param);
    }

    /// <summary>界面销毁: 停止回放, 场景模型收回以便下次使用</summary>
    public void DestoryByHand()
    {
        Singleton<TimeInfoMgr>.instance.StopTimer(mStepTimerId);
        // Only models from the preloaded SceneModels pool are detached and hidden, so they can be
        // reused by the next replay; any other model stays with the view.
        if (view != null && view.um_fightSceneModel != null && Model.SceneModels.ContainsValue(view.um_fightSceneModel))
        {
            view.um_fightSceneModel.transform.SetParent(null);
            view.um_fightSceneModel.SetActive(false);
        }
        if (BattleSystem.instance != null)
        {
            BattleSystem.instance.Destory();
        }
        mCurShowSkill = null;
        mShowDoneSkills.Clear();
        // With view cleared, playCurStep and handleOneSkillEnd return early from then on.
        view = null;
    }
}

/// <summary>战报回放的数据: 当前战报, 英雄 (按站位 pos, 负数我方), 回合, 预加载的战斗场景模型</summary>
public class FightModel
{
    public WarReport _CurrentWarReport;
    /// <summary>
    /// Keyed by pos. SetWarReport adds attackers first, then defenders, so a defender with the same
    /// pos replaces an attacker.
    /// </summary>
    public Dictionary<int, WarHero> mWarHeros = new Dictionary<int, WarHero>();
    public Dictionary<string, GameObject> SceneModels = new Dictionary<string, GameObject>();
    public int stepall;
    public int stepIndex;

    public List<ProcessStep> steps
    {
        // Without a report, each call returns a new empty list.
        get { return _CurrentWarReport != null ? _CurrentWarReport.steps : new List<ProcessStep>(); }
    }

    public void SetWarReport(WarReport report)
    {
        _CurrentWarReport = report;
        mWarHeros = new Dictionary<int, WarHero>();
        if (report.atkUser != null)
        {
            // If atkUser or dfdUser is missing, that side adds no heroes; report.steps, by
            // contrast, is read below without a null check.
            foreach (WarHero hero in report.atkUser.heros) mWarHeros[hero.pos] = hero;
        }
        if (report.dfdUser != null)
        {
            foreach (WarHero hero in report.dfdUser.heros) mWarHeros[hero.pos] = hero;
        }
        stepall = report.steps.Count;
        stepIndex = 0;
    }

    public WarHero GetWarHeroByID(long heroId)
    {
        // Linear scan that returns the first hero with a matching heroId, or null.
        foreach (WarHero hero in mWarHeros.Values)
        {
            if (hero.heroId == heroId) return hero;
        }
        return null;
    }

    /// <summary>预加载的模型 (登录时实例化), 隐藏待用</summary>
    public void addSceneModel(string name, GameObject model)
    {
        // Adding under an existing name replaces the stored entry; the old object is not destroyed
        // here.
        model.SetActive(false);
        SceneModels[name] = model;
    }
}
