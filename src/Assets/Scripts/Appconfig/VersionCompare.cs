/// <summary>版本号比较 ("1.2.10" 按点分的数字逐段比较)</summary>
public class VersionCompare
{
    /// <summary>left 比 right 新返回 1, 相同返回 0, 旧返回 -1; 空版本视为最旧</summary>
    public static int appVersionCompare(string left, string right)
    {
        string[] l = string.IsNullOrEmpty(left) ? new string[0] : left.Trim().Split('.');
        string[] r = string.IsNullOrEmpty(right) ? new string[0] : right.Trim().Split('.');
        // Missing segments count as 0, so "1.2" equals "1.2.0". Segments compare as numbers, so
        // "1.2.10" is newer than "1.2.9".
        for (int i = 0; i < l.Length || i < r.Length; i++)
        {
            long a = 0, b = 0;
            // A segment that is not a number parses as 0.
            if (i < l.Length) long.TryParse(l[i], out a);
            if (i < r.Length) long.TryParse(r[i], out b);
            if (a != b)
            {
                return a > b ? 1 : -1;
            }
        }
        return 0;
    }
}
