/// <summary>
/// 状态机中的一个状态, T 为状态机的拥有者
/// </summary>
public abstract class State<T>
{
	public abstract void SyncPreload();

	public abstract void onEnter(object obj);

	public abstract void onUpdate();

	public abstract void onFixedUpdate();

	public abstract void onLateUpdate();

	/// <summary>
	/// Receives the id of the state being entered, before that state's onEnter is called.
	/// </summary>
	public abstract void onLeave(int stateID);

	public abstract int getStateId();
}
