/*
 * Shows a map-mark icon and a union-mark icon over a tile, placed on the info layer and kept over
 * the tile's 3D tag anchor by a UIFollowModel. origin_Start sets both sprites from icon beans 41
 * and 42. updateData then toggles each icon by whether its mark is present and starts following.
 * reset hides everything and drops the tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapandUnionMarkCom : ComponentEx
{
    public Image ui_mapMarkImg;
    public Image ui_unionMarkImg;

    private UIFollowModel follow;

    private MapTile tile;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        SingletonEx<RegionMapviewCtr>.instance.addToLayer(gameObject, EnumMapLayer.infoLayer);
        gameObject.SetActive(true);
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.rotation = Quaternion.identity;
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_mapMarkImg, BeanFactory.getIconNameBeanById(41).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(this.ui_unionMarkImg, BeanFactory.getIconNameBeanById(42).pic);
    }

    public void reset()
    {
        gameObject.SetActive(false);
        this.ui_mapMarkImg.gameObject.SetActive(false);
        this.ui_unionMarkImg.gameObject.SetActive(false);
        tile = null;
    }

    public void updateData(MapTile mapTile, Message.MapMark mark, Message.UnionMarkInfo umark)
    {
        this.tile = mapTile;
        gameObject.name = string.Format("tilemark_{0},{1}", (int)tile.MCoord2.x, (int)tile.MCoord2.y);
        gameObject.SetActive(true);
        follow = gameObject.getOrAddComponent<UIFollowModel>();
        // Each icon is visible only when its mark argument is non-null, so a tile with only a
        // union mark shows just ui_unionMarkImg.
        ui_mapMarkImg.gameObject.SetActive(mark != null);
        ui_unionMarkImg.gameObject.SetActive(umark != null);
        updatePosition();
    }

    private void updatePosition()
    {
        if (follow != null && tile != null)
        {
            follow.DoStart(this.tile.tile3D.uf_tileTagPos);
        }
    }
}
