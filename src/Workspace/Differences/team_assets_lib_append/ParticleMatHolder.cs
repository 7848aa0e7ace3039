/// <summary>
/// 场景里的粒子/特效的材质贴图 (SceneBundleManager.OnSceneLoadComplete 调 SetMaterilAttribute): 与 ParticleTextureHolder 相同, 沿用它的做法
/// </summary>
public class ParticleMatHolder : ParticleTextureHolder
{
}
