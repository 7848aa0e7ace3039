using UnityEngine;

/// <summary>
/// 一个进行中的新手引导 (t_newbie 的一行): 引导 id 与正在显示的步骤 (GuideStepInfo).
/// 创建后由创建者调用 CurStep.initWithParam(步骤 id); 步骤完成时 (点击/滑动/代码事件) 步骤调用 stepForwad:
/// 结束该步骤 (保存引导完成, 派发 OnStepFinish) 并移除其界面
/// </summary>
public class GuideNewbie
{
    public int GuideId { get; private set; }

    public GuideStepInfo CurStep { get; private set; }

    public GuideNewbie(int guideId, GuideStepInfo step)
    {
        GuideId = guideId;
        CurStep = step;
        if (step != null)
        {
            step.Guide = this;
        }
        SingletonEx<NewbieCtr>.instance.curIndex = guideId;
    }

    public void stepForwad()
    {
        GuideStepInfo step = CurStep;
        if (step == null)
        {
            return;
        }
        CurStep = null;
        step.finishStep();
        Object.Destroy(step.gameObject);
    }
}
