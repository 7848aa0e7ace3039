/// <summary>
/// View lifecycle hooks for loading, enable state, destruction, stack-top changes and start.
/// </summary>
public interface IView
{
    void OnLoadStart();

    void OnLoadCompleted();

    void OnEnable();

    void OnDisable();

    void OnDestroy();

    void OnEnterStackTop();

    void OnExitStackTop();

    void HandleStart();
}
