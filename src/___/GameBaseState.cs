/// <summary>
/// 所有游戏游戏状态都继承该类
/// </summary>
public class GameBaseState : State<Main>
{
    protected bool isPreload;

    public override void SyncPreload()
    {
        // Only records the flag; subclasses read isPreload.
        isPreload = true;
    }

    /// <summary>
    /// Raises the enter event.
    /// </summary>
    public override void onEnter(object obj)
    {

    }

    /// <summary>
    /// Updates the logic.
    /// </summary>
    public override void onUpdate()
	{

	}

    /// <summary>
    /// Raises the leave event.
    /// </summary>
    public override void onLeave(int stateID)
    {

    }

    public override int getStateId()
    {
        // Base id is 0. Concrete states return their own FsmConst value.
        return 0;
    }

    public override void onFixedUpdate()
    {
        
    }

    public override void onLateUpdate()
    {
    }

}
