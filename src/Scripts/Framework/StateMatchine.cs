/*
 * Finite-state machine keyed by state id; the constructor ignores its owner argument. Only
 * onUpdate is driven here. changeState calls onLeave with the new id before calling onEnter.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏状态机: 按状态号 (Main.EnumGameState / FsmConst) 登记状态; changeState 离开当前状态、进入新状态 (没登记的状态号只记下),
/// update 每帧推进当前状态
/// </summary>
public class StateMatchine<T>
{
	private readonly Dictionary<int, State<T>> mStates = new Dictionary<int, State<T>>();
	private State<T> mState;
	private int mCurrentState;

	public StateMatchine(T owner)
	{
	}

	public void registerState(State<T> state)
	{
		mStates[state.getStateId()] = state;
	}

	public void changeState(int stateId, object obj)
	{
		if (mState != null)
		{
			mState.onLeave(stateId);
		}
		mCurrentState = stateId;
		// An unregistered id sets mState to null, so update does nothing until the next change.
		mStates.TryGetValue(stateId, out mState);
		if (mState != null)
		{
			mState.onEnter(obj);
		}
	}

	public int getCurrentState()
	{
		return mCurrentState;
	}

	public void update()
	{
		if (mState != null)
		{
			mState.onUpdate();
		}
	}

	public void clear()
	{
		mState = null;
		mCurrentState = 0;
		mStates.Clear();
	}
}
