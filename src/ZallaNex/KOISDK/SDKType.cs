/// <summary>
/// SDK kinds numbered from 1, so a default 0 matches no member.
/// </summary>
public enum SDKType
{
    KOI = 1,
    UC = 2,
}
