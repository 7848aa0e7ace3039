/// <summary>
/// Hero card views, status display targets and hero status codes.
/// </summary>
public enum HeroCardShowTypeEnum
{
    heroView = 1,
    skillView = 2,
}

public enum HeroStatusDisplayType
{
    heroView = 0,
    troopDetailView = 1,
}

public enum HeroStatusType
{
    /// <summary>
    /// invalid is -1, below every real status, which starts at wait = 0.
    /// </summary>
    invalid = -1,
    wait = 0,
    draft = 1,
    tired = 2,
    depart = 3,
    hurt = 4,
    notInTroop = 5,
    garrison = 6,
    goBack = 7,
    dispath = 8,
    collect = 9,
    yanXi = 10,
    drawFight = 11,
    /// <summary>
    /// Free aliases wait; both are 0, so ToString may print either name.
    /// </summary>
    Free = wait,
}
