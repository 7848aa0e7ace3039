/// <summary>
/// String constants returned by GameConfig.getDeviceType to name the running platform.
/// </summary>
public class Device_Type
{
    public const string Windows = "Windows";
    public const string Android = "Android";
    public const string IOS = "IOS";
    public const string Unkown = "Unkown";
}
