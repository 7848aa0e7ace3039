/*
 * Ties a 3D map tile object to its MapTile, holds two child anchors that overlay UI follows, and
 * opens the tile menu when clicked.
 */
using UnityEngine;

public class MapTile3D : MonoBehaviour {

    public GameObject uf_tileTagPos;
    public GameObject uf_tileEvtStatusPos;

    private MapTile tile2D;

    public MapTile Tile2D
    {
        get { return this.tile2D; }
        set { this.tile2D = value; }
    }

    void Awake()
    {
    }

    public void init()
    {
        // Finds the anchor that info tags and mark icons later follow through
        // tile3D.uf_tileTagPos.
        uf_tileTagPos = gameObject.transform.FindChild("tileTagPos").gameObject;
        uf_tileEvtStatusPos = gameObject.transform.FindChild("tileEvtStatusPos").gameObject;
    }

    void Update()
    {
    }

    public void onClickTile()
    {
        if (Tile2D != null)
        {
            SingletonEx<Common_SecCtr>.instance.view.showBackground(true);
            tile2D.showTileMenu();
        }
    }
}
