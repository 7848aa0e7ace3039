/*
 * Holds the satellite map's state and relays UI events to its view. reqMoonMap asks the server for
 * NPC city ownership and alliance member positions. The reply builds a SatelliteMapsModel that
 * merges these with the configured NPC cities and the player's own tiles into one MapPosData list,
 * tagged by position type and side. Components query that list through getMapPos. Each view call
 * is dropped unless the view and its root object exist, so calls made while the map is closed are
 * ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using Data;
using Data.Containers;
using Data.Beans;
using Message;

public class SatelliteMapsCtr : Controller<SatelliteMapsCtr> {
    public SatelliteMapsView view;
    private SatelliteMapsModel _model;

    private Point curPoint;
    private System.Action resMoonMapCallBack;

    public SatelliteMapsCtr(){
    }


	public override void initService(){
		base.initService();
		// Without this registration the reply never reaches resMoonMap and the model stays empty.
		addMsgReceiver<ResMoonMap>(resMoonMap);
	}
    public SatelliteMapsModel Model {
        get {
			// If the model is read before any reply arrives, it is an empty one, so lookups return
			// empty lists.
			if(_model == null){
				_model = new SatelliteMapsModel();
			}
			return _model;
		}
        set { _model = value; }
    }




	public void disXingxiPanel(StarInfo info) {
		if (view != null && view.RootObject != null) {
			view.displayCurXingxi(info);
		}
    }

    public void openSatelliteView()
    {
        pushSatilliteView();
    }

	void pushSatilliteView() {
		SceneManagerEx.instance.PushScene(StrFixedScene.Scene_SatelliteMaps, typeof(SceneNormal));
	}

	public void reqMoonMap(System.Action cb = null){
		// Only one callback is kept: a second request sent before the reply replaces the first
		// one's callback.
		resMoonMapCallBack = cb;
		ReqMoonMap msg = new ReqMoonMap();
		sendMessage(msg);
	}
	void resMoonMap(RMessage msg) {
		ResMoonMap resdate = msg.deserialize<ResMoonMap>();
		// Each reply replaces the whole model rather than merging into it.
		Model = new SatelliteMapsModel(resdate.NPCBelongInfoList, resdate.unionMemPosList);
		if(resMoonMapCallBack != null){
			resMoonMapCallBack();
			// Cleared after it runs so that a later reply does not call it again.
			resMoonMapCallBack = null;
		}
	}



	public void selectCurCity(t_npcCityInfoBean bean, int idx) {
		if (view != null && view.RootObject != null) {
			view.displayCurNpcCity(bean, idx);
		}
	}

    public void dragOffset(Vector2 offset)
    {
    }


    public void dragCurPosImg(Vector2 vec2)
    {
		if (view != null && view.RootObject != null) {
			view.DragPosImg(vec2);
		}

    }
	/// <summary>
	/// 设置显示点 或者 获取当前点 为 tag点
	/// </summary>
	/// <param name="curpoint"></param>
	public void setCurPoint(Point curpoint = null){
		// Passing null keeps the stored point and just re-applies it to the view, if a point was
		// ever set.
		if(curpoint != null){
			this.curPoint = curpoint;
		}
		if (view != null && view.RootObject != null && curPoint != null){
			view.setCurPos(curPoint);
		}
	}

	public void setCurXingxiPoint(Point curpoint) {
		this.curPoint = curpoint;
		if (view != null && view.RootObject != null) {
			view.setCurXingxiPos(curpoint);
		}
	}
	public void setCurTagPoint(Point curpoint) {
		this.curPoint = curpoint;
		if (view != null && view.RootObject != null) {
			view.setCurTagPos(curpoint);
		}
	}
	public Vector3 getUnitStarArrowLocalpos(){
		if (view != null && view.RootObject != null){
			return view.getUnitStarArrowLocalpos();
		}
		return Vector3.zero;
	}

	/// <summary>
	/// Returns the first entry of type ditk on the given star, or null when that star has none.
	/// </summary>
	public MapPosData getShoufu(int starId){
		MapPosData data = null;
		List<MapPosData> list =  Model.getMapPos(starId);
		for (int i = 0; i < list.Count; i++){
			MapPosData tData  = list[i];
			if(tData.type == EnumPosType.ditk){
				data = tData;
				break;
			}
	
		}
		return data;

	}

}

public class SatelliteMapsModel {
	public List<NPCBelongInfo> NPCInfoList ;
	public List<Point> UnionMemPosList;
	public List<MapTileInfo> ownMapTileList;
	public List<MapPosData> posDataList;


    public SatelliteMapsModel()
    {
        NPCInfoList = new List<NPCBelongInfo>();
		UnionMemPosList = new List<Point>();
		ownMapTileList = new List<MapTileInfo>();
		posDataList = new List<MapPosData>();

    }
	public SatelliteMapsModel(List<NPCBelongInfo> npcList, List<Point> unionMemPosList)
    {
		if(npcList != null){
	       NPCInfoList = npcList;
		}
		if(unionMemPosList != null){
			UnionMemPosList = unionMemPosList;
		}
		// The player's tile list is referenced as it stands when the model is built, not copied.
		ownMapTileList = DataMgr.instance.ownMapTileList;

		posDataList = new List<MapPosData>();
		setPosData();
    }
	void setPosData(){
		List<t_npcCityInfoBean> bList = GameDataManager.Instance.t_npcCityInfoContainer.getList();
		long curUnionId = DataMgr.instance.user.myUnion.unionId;
		foreach(t_npcCityInfoBean task in bList){
			// Each configured NPC city becomes an entry: neutral with no ownership record, friend
			// when the owning union is the player's, enemy otherwise.
			EnumBelongType belongType = EnumBelongType.neutral;
			NPCBelongInfo info = getNPCBelongByCId(task.t_id);
			if(info != null){
				belongType = info.unionId != curUnionId ? EnumBelongType.enemy:EnumBelongType.friend;
			}
			posDataList.Add(new MapPosData(task.starId, task.coordX, task.coordY, getNPCType(task), belongType, task));
		}

		foreach (Point point in UnionMemPosList){
			// Alliance member positions all become friendly main-base entries.
			posDataList.Add(new MapPosData(point.starId, point.x, point.y, EnumPosType.friendZjd, EnumBelongType.friend));
		}

		foreach (MapTileInfo tMapTileInfo in ownMapTileList){
			EnumPosType tPosType = EnumPosType.mineLingdi;
			// City bases become mineZjd, the four building types become mineLingdi and the ten
			// resource types become mineTudi. Any other tile type is skipped.
			mapTileType tMapTileType = tMapTileInfo.getMapTileType();
			if (tMapTileType == mapTileType.cityZjd){
				tPosType = EnumPosType.mineZjd;
			}else if (tMapTileType == mapTileType.baolei ||
				tMapTileType == mapTileType.bingzhan  ||
				tMapTileType == mapTileType.fencheng ||
				tMapTileType == mapTileType.shaosuo)
			{
				tPosType = EnumPosType.mineLingdi;
			}else if (tMapTileType == mapTileType.res1 ||
					tMapTileType == mapTileType.res2 ||
					tMapTileType == mapTileType.res3 ||
					tMapTileType == mapTileType.res4 ||
					tMapTileType == mapTileType.res5 ||
					tMapTileType == mapTileType.res6 ||
					tMapTileType == mapTileType.res7 ||
					tMapTileType == mapTileType.res8 ||
					tMapTileType == mapTileType.res9 ||
					tMapTileType == mapTileType.res10)
			{
				tPosType = EnumPosType.mineTudi;
			}else{
				continue;
			}
			posDataList.Add(new MapPosData(tMapTileInfo.starId, tMapTileInfo.coord.x, tMapTileInfo.coord.y, tPosType, EnumBelongType.friend));
		}

	}

	EnumPosType getNPCType(t_npcCityInfoBean bean) {
		// cityType 2 takes priority over level. Otherwise executive levels 10, 11 and 12 give
		// cjtk, zjtk and gjtk, anything above 12 gives ditk, and levels below 10 stay cjtk; for
		// example, level 15 gives ditk.
		EnumPosType result = EnumPosType.cjtk;
		if (bean.cityType == 2) {
			result = EnumPosType.xjyqz;
		}else if (bean.executiveLevel == 10) { // 初级
				result = EnumPosType.cjtk ;
		} else if (bean.executiveLevel == 11) { // 中级
				result = EnumPosType.zjtk ;
		} else if (bean.executiveLevel == 12) { // 高级
				result = EnumPosType.gjtk ;
		} else if (bean.executiveLevel > 12) { // 终极
				result = EnumPosType.ditk ;
		}
		return result;

	}

	NPCBelongInfo getNPCBelongByCId(int cIds ){
		// Linear search in which the first record with a matching CId wins.
		foreach (var item in NPCInfoList) {
			if (item.CId == cIds) {
				return item;
			}
		}
		return null;
	}
	public List<MapPosData> getMapPos(int starId = 0){
		List<MapPosData> listData = new List<MapPosData>();
		// starId 0 means all stars, but it drops every friendZjd entry and any cjtk, zjtk or gjtk
		// entry not held by a friend. For example, an enemy zjtk is dropped, a friendly zjtk is
		// kept, and a neutral ditk is kept.
		if(starId == 0){
			foreach(var data in posDataList){
				if ((data.bType != EnumBelongType.friend && (data.type == EnumPosType.cjtk || data.type == EnumPosType.zjtk || data.type == EnumPosType.gjtk)) || data.type == EnumPosType.friendZjd) {
					continue;
				}
				listData.Add(data);
			}
			return listData;
		}
        //返回相应的星球点
        foreach (var data in posDataList)
        {
            // For a specific star, every entry is returned unfiltered, in a new list each call.
            if (data.starId == starId)
            {
				listData.Add(data);
            }
        }
		return listData;

    }
}

public class MapPosData {
	public int starId;
	public int X;
	public int Y;
	public EnumPosType type;
	public EnumBelongType bType;
	public string icon;
	public t_npcCityInfoBean bean;
		
	public MapPosData(int starId, int x, int y, EnumPosType pType, EnumBelongType bType, t_npcCityInfoBean bean = null){
		this.starId = starId;
		this.X = x;
		this.Y = y;
		this.type = pType;
		this.bType = bType;
		this.bean = bean;
		icon = string.Empty;
		// The sprite name is chosen from the position type alone, whatever the side.
		switch (pType) {
		case EnumPosType.cjtk:
			icon = "ditu_dijitaikongzhan";
			break;
		case EnumPosType.zjtk:
			icon = "ditu_zhongjitaikongzhan";
			break;
		case EnumPosType.gjtk:
			icon = "ditu_agaojitaikongzhan";
			break;
		case EnumPosType.ditk:
			icon = "ditu_zuizhongjitaikongzhan";
			break;
		case EnumPosType.xjyqz:
			icon = "ditu_guanka";
			break;
		case EnumPosType.mineZjd:
			icon = "ditu_zhujidi";
			break;
		case EnumPosType.mineLingdi:
			icon = "ditu_zijibingzhan";
			break;
		case EnumPosType.mineTudi:
			icon = "ditu_zijide";
			break;
		case EnumPosType.friendZjd:
			icon = "ditu_mengyouzhujidi";
			break;
		default:
			break;
		}
	}
}
