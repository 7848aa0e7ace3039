/*
 * Holds layout settings for one star's region map. init stores the screen size, link counts,
 * boundary, layer and camera. It then loads terrain tile ids, region size and first id from
 * RockMapConfigList by star id, fixes the tile size, and has RegionMapviewCtr place the 3D camera.
 * RotateOffsetY is computed from the camera, and the base init runs last, after every field is
 * filled. initWithMapStarID must run before InitMapCameraPosition.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;

public class MapConfigData : DataModel {

	public Camera camera;
	/// Returns the (width, height) of the rectangle covered by the current drawable area. 
	public Vector2 viewSize;
	/// 格子区域实际长宽
	public Vector2 mapContentSize;
	/// 图层Layer
	private Transform mapLayer;
	/// 相机边界值
	public Vector4 boundary;
	/// 相机z坐标值
	public float cameraOriginZ;
	/// 旋转角度
	private float  rotateX;
	/// 图片资源资源名称[2048_*.jpg]
	public string[] atlansNames;

	/// <summary>
	/// 场景图配置
	/// </summary>
	private int[] mapTerrainData;
	//地块数据
	public int mapTerrainDataLength;
	public float RotateOffsetY = 1000f;
	//完整的贴图块数
	public int maxTerrainLayerCount;
	public Vector2 mapRegion;
	//地图区域大小
	private Vector2 mapCoordSize;

	//不区分星区地图起始坐标
	public int mapFirstId;
	//图片大小，有一定比例间隔，必须保持清晰度
	private float scaleRate = 0.75f;

	/// 一张大贴图 大小
	public Vector2 mapTileSize;
	/// 大贴图图片
	public float widthScale;
	/// 贴图块数
	public int linkWidth;
	public int linkHeight;
	
	/// <summary>
	/// Rebuilt as an empty list on every init.
	/// </summary>
	public List<int> unusableTileIds;
	
	public Transform MapLayer{ get { return mapLayer; } set { mapLayer = value; } }
	
	public float RotateX{ get { return rotateX; } set { rotateX = value; } }
	
	public int[] MapTerrainData{ get { return mapTerrainData; } set { mapTerrainData = value; } }
	
	public Vector2 MapCoordSize{ get { return mapCoordSize; } set { mapCoordSize = value; } }
	public Vector2 MapTileSize{ get { return mapTileSize; } set { mapTileSize = value; } }

	public MapConfigData init (
		Vector2 startPos,
		int linkWidth,
		int linkHeight,
		Vector4 boundary,
		Transform mapLayer,
		Camera camera,
		int starId
	)
	{
		
		this.viewSize = new Vector2 (Screen.width, Screen.height);
		this.linkWidth = linkWidth;
		this.linkHeight = linkHeight;
		this.boundary = boundary;
		this.camera = camera;
		this.mapLayer = mapLayer;

		initWithMapStarID (starId);
		InitMapCameraPosition (startPos); //调整地图位置
		Debug.Log ("screen: " + Screen.currentResolution.width + ";" + Screen.currentResolution.height + ";"
		          + camera.pixelRect + "size" + camera.orthographicSize);

		base.init (startPos, linkWidth, linkHeight, boundary, mapLayer, camera, starId);
		
		return this;
	}

	private void initWithMapStarID (int starId)
	{
		scaleRate = 1; //修改比例会导致图片太小
		// With scaleRate at 1, tiles are 256×128, so widthScale becomes 2.
		mapTileSize = new Vector2(256 * scaleRate, 128 * scaleRate);
				//大贴图图片
		widthScale = mapTileSize.x / mapTileSize.y;

		RockMapConfig rockConfig = RockMapConfigList.getById(starId); 

		//地图块和插入的地图图背景背景    
		MapTerrainData = rockConfig.tileId;
		
		mapTerrainDataLength = MapTerrainData.Length;
		unusableTileIds = new List<int>();
		
		//地图区域大小
		MapCoordSize = new Vector2((int)rockConfig.regionSizeX, (int)rockConfig.regionSizeY);
		//tileId数组执行开始值
		mapFirstId = rockConfig.firstId;//不区分星区联


	}


	void InitMapCameraPosition (Vector2 startPos)
	{
		Vector2 halfViewSize = viewSize * 0.5f;
		float offsetSideSize = 2.5f;
		float halfSizex = (linkWidth - offsetSideSize) * mapTileSize.x * 0.5f;
		float halfSizey = (linkHeight - offsetSideSize) * mapTileSize.y * 0.5f;

		cameraOriginZ = 0;
		SingletonEx<RegionMapviewCtr>.instance.update3DCameraPosition (
			new Vector3 (startPos.x, 0, startPos.y));

		// This reads rotateX, which init itself never sets. Its value must therefore come through
		// RotateX before init, or it stays at its default 0.
		RotateOffsetY = camera.transform.position.z * ToolsEx.TanByDegree(rotateX) *2f - 50f;

	}
}
