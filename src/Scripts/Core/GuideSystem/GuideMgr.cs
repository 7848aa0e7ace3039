/*
 * Runs newbie guides one at a time from a queue. Each id from a NewbieUpdated event is queued
 * once. tryToGuideNext runs every frame and waits for the main HUD and the guide layer, then
 * starts the first queued id that still needs guiding. A guide counts as finished once its CurStep
 * is null. startedIds keeps any id from starting twice until reset.
 */
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;

/// <summary>
/// 新手引导的开关与当前引导: Main 启动时 initialize + Toggle(AppConfigList.Current.Guide == 1), 每帧 Update; 窗口开关时 tryToGuideNext.
/// 服务器的当前引导 id (5000001: 登录时 NewbieService 派发, 主城打开时 RegionMapview 再派发) 排队, 主城界面就绪 (CommonCtr.loadMain) 后
/// 开始第一个需要引导的 (NewbieService.isIdNeedGuide): t_newbie 一行是一个引导, 其 steps 是它的步骤 (t_newbie_step 的 id),
/// 步骤的 prefab 实例化后放进通用界面的引导层 (CommonCtr.createNewbie), 由 GuideNewbie + GuideStepInfo 进行 (完成时 stepForwad);
/// 步骤完成后接着 t_newbie.next 指向的引导, 没有时清空引导层. 重新登录或服务器关闭引导时 reset
/// </summary>
public class GuideMgr : SingletonTemplate<GuideMgr>
{
    public bool enabled { get; private set; }

    /// <summary>进行中的引导, 没有时为 null</summary>
    public GuideNewbie curGuide { get; private set; }

    /// <summary>等待开始的引导 id (依次)</summary>
    private readonly List<int> waitingIds = new List<int>();

    /// <summary>本次登录已开始过的引导 (服务器再派发当前引导时不重复开始)</summary>
    private readonly HashSet<int> startedIds = new HashSet<int>();

    public void initialize()
    {
        enabled = false;
        curGuide = null;
        // Removed before adding, so repeated initialize calls leave a single listener.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)GuideEventId.NewbieUpdated, onNewbieUpdated);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)GuideEventId.NewbieUpdated, onNewbieUpdated);
    }

    public void Toggle(bool on)
    {
        enabled = on;
        if (!on)
        {
            // Turning the guide off destroys the running step object and clears both id lists.
            reset();
        }
    }

    public void Update()
    {
        tryToGuideNext();
    }

    private void onNewbieUpdated(BaseEvent evt)
    {
        List<int> ids = evt.Data as List<int>;
        if (ids == null)
        {
            return;
        }
        foreach (int id in ids)
        {
            // Ids that were already started or queued are skipped, so a repeated dispatch adds
            // nothing.
            if (!startedIds.Contains(id) && !waitingIds.Contains(id))
            {
                waitingIds.Add(id);
            }
        }
        tryToGuideNext();
    }

    /// <summary>当前引导的步骤已完成时接着下一个引导 (t_newbie.next), 没有进行中的引导时开始等待中的</summary>
    public void tryToGuideNext()
    {
        if (!enabled)
        {
            return;
        }
        if (curGuide != null)
        {
            if (curGuide.CurStep != null)
            {
                // While a step is still running, nothing else may start.
                return;
            }
            t_newbieBean finished = BeanFactory.getNewbieBean(curGuide.GuideId);
            curGuide = null;
            // The follow-up guide moves to the queue front even if it was queued further back:
            // queue [7,9] with next 9 becomes [9,7].
            if (finished != null && finished.next > 0 && !startedIds.Contains(finished.next))
            {
                waitingIds.Remove(finished.next);
                waitingIds.Insert(0, finished.next);
            }
            if (waitingIds.Count == 0)
            {
                // Nothing follows, so the guide layer is emptied by passing null.
                SingletonEx<CommonCtr>.instance.createNewbie(null);
            }
        }
        // 引导显示在主城界面之上: 等通用界面与主城 HUD 加载完
        if (waitingIds.Count == 0 || !SingletonEx<CommonCtr>.instance.loadMain || SingletonEx<CommonCtr>.instance.getNewBieTans() == null)
        {
            return;
        }
        // Ids that no longer need guiding are dropped for good. If startGuide fails, curGuide
        // stays null and the next id is tried.
        while (waitingIds.Count > 0 && curGuide == null)
        {
            int guideId = waitingIds[0];
            waitingIds.RemoveAt(0);
            if (SingletonTemplate<NewbieService>.Singleton.isIdNeedGuide(guideId))
            {
                startGuide(guideId);
            }
        }
    }

    private void startGuide(int guideId)
    {
        // Marked as started before loading, so a guide whose prefab is missing is not retried
        // until reset.
        startedIds.Add(guideId);
        t_newbieBean newbie = BeanFactory.getNewbieBean(guideId);
        t_newbie_stepBean stepBean = newbie != null ? BeanFactory.getNewbieStepBean(newbie.steps) : null;
        GameObject prefab = stepBean != null ? Resources.Load<GameObject>(stepBean.prefab) : null;
        if (prefab == null)
        {
            Logger.err("找不到新手引导 -> id: " + guideId + (newbie != null ? " step: " + newbie.steps : string.Empty));
            return;
        }
        GameObject go = Object.Instantiate(prefab);
        GuideStepInfo step = go.getOrAddComponent<GuideStepInfo>();
        SingletonEx<CommonCtr>.instance.createNewbie(go);
        // Only the step that newbie.steps names is instantiated here.
        curGuide = new GuideNewbie(guideId, step);
        step.initWithParam(newbie.steps);
    }

    public void reset()
    {
        if (curGuide != null && curGuide.CurStep != null)
        {
            Object.Destroy(curGuide.CurStep.gameObject);
        }
        curGuide = null;
        waitingIds.Clear();
        startedIds.Clear();
    }
}
