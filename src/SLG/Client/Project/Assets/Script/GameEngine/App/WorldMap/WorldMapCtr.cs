/*
 * Holds the world map view, which WorldMapView assigns to itself once its load completes.
 */
using UnityEngine;


public class WorldMapCtr : Controller<WorldMapCtr>
{
    public WorldMapView view; 
}
