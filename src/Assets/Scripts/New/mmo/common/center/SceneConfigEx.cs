/// <summary>
/// 场景里用 Resources.Load 加载的预设路径; 代码只用第 6 项: 大地图每个地块的 3D 模型 (RegionMapManager 给 MapTile._prefab),
/// 模型带子节点 tileTagPos / tileEvtStatusPos (MapTile3D.init)
/// </summary>
public static class SceneConfigEx
{
    /// <summary>
    /// Only index 6 is read, so "MapTile3D" must stay at that index. Entries 0 to 5 are
    /// placeholders.
    /// </summary>
    public static readonly string[] scenePrefabs = new string[] { null, null, null, null, null, null, "MapTile3D" };
}
