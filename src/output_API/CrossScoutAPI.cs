/// <summary>
/// Data shapes for a scout report: a map position and kind, plus typed groups of string-key,
/// integer-value pairs.
/// </summary>
public class Scout
{
    public int x;

    public int y;

    public string kind;

    public ScoutData[] data;
}

public class ScoutData
{
    public string type;

    public JsonData[] jsonData;
}

public class JsonData
{
    public string key;

    public int value;
}
