/// <summary>
/// 单位行为单元基类: AI 在 Initial 时把单位与 AI 交给它, 每帧 UpdateEx, 收到命令 HandleCommand, 状态机切换状态时 Notify_FSM
/// </summary>
public abstract class CellBase
{
	protected Unit mUnit;
	protected AIBase mAI;

	public virtual void Initial(Unit _unit, AIBase _AI)
	{
		mUnit = _unit;
		mAI = _AI;
	}

	public virtual void UpdateEx()
	{
	}

	public virtual void HandleCommand(CommandBase _base)
	{
	}

	public virtual void Notify_FSM(UStateExeBase _state)
	{
	}

	public virtual void Destory()
	{
		mUnit = null;
		mAI = null;
	}
}
