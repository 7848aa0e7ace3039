/*
 * Binds a planet button on the satellite map to its star. It shows the star's configured name,
 * keeps a StarInfo for that star, and routes clicks and drags from the XingQiuMapComp on the same
 * object to SatelliteMapsCtr. A click remembers the star in PlayerPrefs and opens the star's info
 * panel, while a drag moves the position marker.
 */
using UnityEngine;
using UnityEngine.UI;

using Data;
using Data.Beans;
using Data.Containers;
using Message;

public class XingqiuNameComp : ComponentEx
{
    public Text ui_StarText;
    public XingQiuMapComp objBtn;

    private StarInfo info;

    private selectStarId selectStar;

    public XingqiuNameComp()
    {
        
    }

    public void doStart(GameObject obj, int id)
    {
        AutoSetGoProperty(this, obj);

        selectStar = new selectStarId();

 
        t_starDesBean sdBean = BeanFactory.getStarDesBean(id);
        if (sdBean == null) {
            // Without a description bean, the name, the info and both handlers are left unset, so
            // the button does nothing.
            return;
        }
        info = SingletonEx<PlaceSelectCtr>.instance.getStarInfoById(id);
        if (info == null) {
            // The fallback StarInfo carries only the id and an empty VLimit, so the panel still
            // has an object to show.
            info = new StarInfo();
            info.starId = id;
            info.bronPointInfo = new VLimit();
        }

		ui_StarText.text = sdBean.name;
        
        
        objBtn = obj.getOrAddComponent<XingQiuMapComp>();

        objBtn.clickHandle = OnOneStarBtnClick;
		objBtn.dragHandle = onDragHandle;
		Image im = obj.getComponent<Image>();
		// Clicks register only where the sprite's alpha is at least 0.1, so transparent corners
		// around the planet fall through.
		im.alphaHitTestMinimumThreshold = 0.1f;
    }

    void OnOneStarBtnClick(Vector2 screenPos)
    {
        selectStar.starId = info.starId;
        // The star id is saved as JSON under "StelliteMap" before the panel opens.
        string star = JsonUtility.ToJson(selectStar);
        PlayerPrefs.SetString("StelliteMap", star);

        Debug.LogError("点击了星球"+info.starId);
		SingletonEx<SatelliteMapsCtr>.instance.disXingxiPanel(info);
    }

    void onDragHandle(Vector2 screenPos){
	    Debug.Log(" statId:" + info.starId + "---screenPos---"+screenPos);
		SingletonEx<SatelliteMapsCtr>.instance.dragCurPosImg(screenPos);
    }
}
