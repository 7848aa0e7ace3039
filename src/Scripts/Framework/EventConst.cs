/// <summary>
/// SDK 相关的全局事件号 (与 EventId 中 QuickSDK 的事件相同)
/// </summary>
public static class EventConst
{
	public const int SDK_INIT_SUCCESS = (int)EventId.QuickSDKInitCMP;
	public const int SDK_INIT_ERR_OVER = (int)EventId.QuickSDKInitFail;
	public const int S_ADD_SPEC_NOTIFY = (int)EventId.SpecailNotifies;
}
