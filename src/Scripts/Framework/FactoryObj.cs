/// <summary>
/// Contract for objects that expose a single parameterless recycle call.
/// </summary>
public interface FactoryObj
{
    void recycle();
}
