/// <summary>
/// 事件: 派发时的事件号和携带的数据
/// </summary>
public class BaseEvent
{
	/// <summary>
	/// Set once at construction; listeners can read the id and data but cannot replace them.
	/// </summary>
	public int EventId { get; private set; }
	public object Data { get; private set; }

	public BaseEvent(int eventId, object data)
	{
		EventId = eventId;
		Data = data;
	}
}
