/// <summary>
/// Paired parameterless hooks, one for when the object is spawned and one for when it is recycled.
/// </summary>
public interface IRecyclable
{
    void onSpawn();

    void onRecycle();
}
