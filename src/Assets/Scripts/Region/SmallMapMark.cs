/*
 * One minimap marker. Setting Coord converts the map coordinate to a view position, then to a
 * local position within smallMapSize, and negates y for UI space. Clicking it moves the map to
 * that coordinate, shows the tile menu, and closes the minimap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmallMapMark :MonoBehaviour,IPointerClickHandler
{
    RegionMapManager mapManager;
    public Vector2 Coord
    {
        get
        {
            return coord;
        }
        set
        {
            coord = value;
            if (mapManager == null)
                mapManager = RegionMapManager.instance;
            Vector2 viewPos = mapManager.coordToViewPos(coord);
            Vector2 localPosition = mapManager.ConvertPositionToView(viewPos, mapManager.smallMapSize);
            transform.localPosition = new Vector2(localPosition.x, -localPosition.y);
        }
    }
    Vector2 coord;

    public void OnPointerClick(PointerEventData eventData)
    {
        mapManager.toPositionToCoordinateAndShowTileMenu(this.Coord);
        mapManager.DestorySmallMap();
    }
}
