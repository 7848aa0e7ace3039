/// <summary>
/// 旧界面使用的事件号别名 (GlobalED): 引导步骤开始、功能开启 (数据为功能 id)、分享结果 (数据 1 成功 / 0 失败或取消)
/// </summary>
public enum eventID
{
	stepbegin = (int)GuideEventId.OnStepBegin,
	FenXiangJieGuo = (int)EventId.WeiXinShareRes,
	FunctionOpen = 5300002,
}
