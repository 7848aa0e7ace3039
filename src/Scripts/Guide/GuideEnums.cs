/// <summary>
/// Guide event ids and guide trigger types.
/// </summary>
public enum GuideEventId
{
    /// <summary>
    /// Guide ids run from 5000000 to 5000024, well apart from EventId's 101000 to 101370 range, so
    /// the two sets share no numbers when cast to int.
    /// </summary>
    AutoTrigger = 5000000,
    NewbieUpdated = 5000001,
    GuideFinished = 5000002,
    ProgressChanged = 5000003,
    LevelChanged = 5000004,
    MonsterTrigered = 5000005,
    BossSunderArmorDown = 5000006,
    OnTuoGuanClicked = 5000007,
    OnNPCReached = 5000008,
    OnCityGateReached = 5000009,
    OnPetShangZhen = 5000010,
    OnStepBegin = 5000011,
    OnStepFinish = 5000012,
    GuideException = 5000013,
    onWindowOpen = 5000014,
    onWindowClose = 5000015,
    doGuideStep = 5000016,
    doGuideStep_EVDATO = 5000017,
    /// <summary>
    /// EventId also has a SectionAnimationEnd, but as 101023; only the name matches.
    /// </summary>
    SectionAnimationEnd = 5000018,
    XingjunDaoda = 5000019,
    HideCard = 5000020,
    zhanbao = 5000021,
    zhaobaoInfo = 5000022,
    beginFight = 5000023,
    exitZhaobao = 5000024,
}

public enum GuideTriggerTypeEnum
{
    /// <summary>
    /// None is zero, the value an unset trigger type holds.
    /// </summary>
    None = 0,
    ClickButton = 1,
    LevelUP = 2,
    SceneChange = 3,
    ViewEnable = 4,
    UseGoods = 5,
    Story = 6,
}
