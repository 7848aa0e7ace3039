/// <summary>
/// 场景环境光 (RegionMapview.swithEnviromentLight)
/// </summary>
public enum EnvironmentLightType
{
    RegionMap,
    FightScene,
}
