/// <summary>
/// Logout reasons; Normal, the zero value, is the default purpose in doLogout.
/// </summary>
public enum LogoutPurpose
{
    Normal = 0,
    CallForCheckToken = 1,
    CallForNullToken = 2,
}
