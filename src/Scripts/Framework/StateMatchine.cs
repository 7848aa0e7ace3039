/// <summary>
/// 游戏状态机: 记录拥有者当前所处的状态号 (Main.EnumGameState)
/// </summary>
public class StateMatchine<T>
{
	private int mCurrentState;

	public StateMatchine(T owner)
	{
	}

	public void changeState(int stateId, object obj)
	{
		mCurrentState = stateId;
	}

	public int getCurrentState()
	{
		return mCurrentState;
	}

	public void update()
	{
	}

	public void clear()
	{
		mCurrentState = 0;
	}
}
