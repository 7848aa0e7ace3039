/// <summary>
/// Map building actions and types, march path ownership, and battle report filters.
/// </summary>
public enum MapBuildInfoHandleType
{
    create = 1,
    detailInfo = 2,
}

public enum MapBuildType
{
    FenCheng = 1,
    YaoSai = 2,
}

public enum MarchPathBelongType
{
    nature = 0,
    own = 1,
    union = 2,
    peace = 3,
    enemy = 4,
}

public enum ReportType
{
    /// <summary>
    /// ivalid is the zero value, so it is what an unset ReportType holds.
    /// </summary>
    ivalid = 0,
    personAll = 1,
    personAtk = 2,
    personDfd = 3,
    unionAll = 4,
    unionAtk = 5,
    unionDfd = 6,
    unionGc = 7,
}
