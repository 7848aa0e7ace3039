/// <summary>
/// 功能测试事件 (GlobalED 事件号). Voice_Test: 录音按钮松开后派发, 数据为裁剪后的采样 float[].
/// </summary>
public enum TaskEventType
{
	Voice_Test = 5200001,
}
