/*
 * Fills a map-tile info panel from a MapTileInfo. It sets the name and type text by land-name bean
 * id ranges, shows either a resource icon or a "--" placeholder taken from the output bean, and
 * writes the coordinate text and a "current/total" durability string. The location button closes
 * the current scene and moves the region map to the tile with its menu shown. DoStart must run
 * before the button is clicked, because moveToMapTile reads curMapTileInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;
public class LingdiComp : ComponentEx {
	public Text ui_LingdiName;
	public Text ui_LingdiType;
	public Text ui_LingdiResType;
	public Text ui_LingdiNaijiu;
	public Text ui_LocationText;
	public Image ui_ResIcon;
	public Button ui_LingdiLocation;
	public MapTileInfo curMapTileInfo;
	public GameObject curGo;

	public void DoStart (GameObject go, MapTileInfo mapTileInfo) {
		this.AutoSetGoProperty(this, go);
		curGo = go;
		curMapTileInfo = mapTileInfo;

		// Removing the old listeners first means repeated DoStart calls on the same panel leave
		// exactly one moveToMapTile handler.
		ui_LingdiLocation.onClick.RemoveAllListeners();
		ui_LingdiLocation.onClick.AddListener (moveToMapTile);

		t_landNameBean ln = BeanFactory.getLandNameBeanById (mapTileInfo.elementType);
		// For ids 120000–130008 or 140000–140004, the tile's own building name is shown and the
		// land-name bean name becomes the type text.
		if ((ln.t_id >= 120000 && ln.t_id <= 130008) || (ln.t_id >= 140000 && ln.t_id <= 140004)) {
			ui_LingdiName.text = mapTileInfo.buildingName;
			ui_LingdiType.text = ln.name;
		} else {
			ui_LingdiName.text = ln.name;
			// In this branch the id is outside 120000–130008, so only ids 150000 and 160000 repeat
			// the name as type. Every other id shows its level, e.g. level 3 gives "Lv.3".
			if(ln.t_id == 150000 || ln.t_id == 160000 || 
			   (ln.t_id > 120000 && ln.t_id <= 130008 && ln.t_id != 130000)) {
				ui_LingdiType.text = ln.name;
			} else {
				ui_LingdiType.text = "Lv."+ln.level;
			}
		}
		if(ln.t_id < 110100) { //地块和建筑
			t_outputBean output = BeanFactory.getOutputBeanById(curMapTileInfo.elementType);
			if(output != null){
				//资源类型
				if(!StringExtension.isNullOrEmpty(output.all)) {
					// output.all holds ';'-separated entries, each '+'-separated with an icon id
					// first. More than one entry hides the icon and shows "--". A single entry
					// such as "3+100" looks up icon id 3, and Convert.ToInt16 throws if that part
					// is not a number in short range.
					string[] allPropArr = output.all.Split (';');
					if (allPropArr.Length > 1) {
						displayResType(false);
					} else { //显示单产量
						string[] propArr = allPropArr [0].Split ('+');
						t_iconListBean icon = BeanFactory.getIconNameBeanById (System.Convert.ToInt16(propArr [0]));
						Res.Singleton.SetImageSprite (ui_ResIcon, icon.pic);
						displayResType (true);
					}
				} else {
					displayResType(false);
				}
			} else {
				displayResType(false);
			}
		} else { //城市
			displayResType(false);
		}

		ui_LocationText.text = mapTileInfo.coord.x +","+mapTileInfo.coord.y;
		/// ****耐久度显示
		int baseDurability = 0; //根据建筑来确定
		int totalDurability = 0;
		// Ids 120000 and 130000 take the city buff's centerDurability plus the guard bean's
		// durability when one exists, e.g. 500 + 200 = 700. Without a guard bean the total is the
		// base alone.
		if (ln.t_id == 120000 || ln.t_id == 130000) {  //显示星际主城的耐久度
			City city = DataMgr.instance.getStarCity (mapTileInfo.starId, mapTileInfo.coord);
			CityBuff cityBuf = DataMgr.instance.getCityBuff (city.uId);
			baseDurability = cityBuf.centerDurability;
			t_guardBean guardBean = BeanFactory.getGuardBean(city.elementType);
			int addDurability = 0;
			if(guardBean != null) {
				addDurability = guardBean.durability;
			}
			totalDurability = baseDurability + addDurability;


		}else if(((ln.t_id > 120000 && ln.t_id <= 120008) || (ln.t_id > 130000 && ln.t_id <= 130008)) && DataMgr.instance.getStarCityByCoord(mapTileInfo.starId, mapTileInfo.coord) is City city) {
			CityBuff cityBuf = DataMgr.instance.getCityBuff(city.uId);

			baseDurability = cityBuf.cityDurability;
			t_guardBean guardBean = BeanFactory.getGuardBean(city.elementType);
			int addDurability = 0;
			if(guardBean != null) {
				addDurability = guardBean.durability;
			}
			totalDurability = baseDurability + addDurability;
		}
		else {
			totalDurability = mapTileInfo.durability.limit;
		}

		// Shows the tile's current value against the computed total, e.g. "350/700".
		ui_LingdiNaijiu.text =  mapTileInfo.durability.value + "/" + totalDurability;

	}

	/// <summary>
	/// Passing true shows the icon and hides the text, and passing false does the reverse. The text
	/// is reset to "--" in both cases.
	/// </summary>
	private void displayResType(bool isDisplay) {
		ui_LingdiResType.gameObject.SetActive(!isDisplay);
		ui_LingdiResType.text = "--";
		ui_ResIcon.gameObject.SetActive(isDisplay);
	}


	/// <summary>
	/// The current scene is popped before the map moves, so the tile menu opens on the map rather
	/// than under this panel.
	/// </summary>
	private void moveToMapTile(){
		SceneManagerEx.instance.PopScene (); //关闭之前的界面
		Vector2 v2 = new Vector2 (curMapTileInfo.coord.x, curMapTileInfo.coord.y);
		/// 带操作菜单显示
		RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu (v2);
	}
}
