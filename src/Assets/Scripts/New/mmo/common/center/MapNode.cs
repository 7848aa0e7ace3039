using UnityEngine;

/// <summary>
/// 大地图可见区域的格子节点: 十字链表 (up/down/left/right) 组成一张网, 每个节点挂一个 MapTile;
/// 滑动时 RegionMapManager 把边上一排节点移到另一边并改坐标, 再用 updateTileCoord 刷新它的地块
/// </summary>
public class MapNode
{
    public MapNode up;
    public MapNode down;
    public MapNode left;
    public MapNode right;

    public MapTile tile;

    private Vector2 coord;

    public Vector2 Coord
    {
        get { return coord; }
        set { coord = value; }
    }

    /// <summary>
    /// 把节点当前坐标写到它的地块上并刷新显示
    /// </summary>
    public void updateTileCoord()
    {
        if (tile != null)
        {
            tile.UpdateEx(coord);
        }
    }
}
