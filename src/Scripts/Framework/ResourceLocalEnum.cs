/// <summary>
/// Local resource ids; None is zero, and the two images use 4001 and 4002.
/// </summary>
public enum ResourceLocalEnum
{
    None = 0,
    ImageLogin = 4001,
    ImageLoading = 4002,
}
