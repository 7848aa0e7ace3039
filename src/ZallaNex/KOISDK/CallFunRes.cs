/// <summary>SDK 功能调用结果 (进入用户中心/客服/论坛 ...)</summary>
public enum CallFunRes
{
	Success = 0,
	SUCCESS = Success,
	CALLFUN_RES_SUCCESS = Success,
	NotSupport = 1,
}
