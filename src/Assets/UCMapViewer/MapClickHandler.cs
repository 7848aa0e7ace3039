/*
 * Turns left-button releases on the region map into tile clicks. A ray from the assigned camera
 * finds the MapTile3D that was hit, and that tile's onClickTile runs only if the newbie guide
 * allows it and the map is neither moving nor under a UI touch.
 */
using UnityEngine;
using System.Collections.Generic;


public class MapClickHandler : MonoBehaviour
{
	/// <summary>
	/// 地图mesh
	/// </summary>
	public MeshFilter uf_mapMesh;

	public GameObject _prefab;

	public Camera _cam;

	/// <summary>
	/// 半径
	/// </summary>
	public int halfWidth = 5;

	/// <summary>
	/// 中心x
	/// </summary>
	public int centerx = 5;

	/// <summary>
	/// 中心y
	/// </summary>
	public int centery = 5;

	/// <summary>
	/// 偏离
	/// </summary>
	public int offset = 1;

	public void MyStart()
	{
		uf_mapMesh = gameObject.getOrAddComponent<MeshFilter>();
		foreach (var one in RegionMapManager.instance.mapNodeList)
		{
		}
	}

	/// <summary>
	/// Acting on button release rather than press lets a drag be told apart by isMapMoving before
	/// the click counts.
	/// </summary>
	void Update()
	{
		// Hooking up mouse input
		if (Input.GetMouseButtonUp(0))
		{
			// Screen position to ray
			Ray ray = _cam.ScreenPointToRay(Input.mousePosition);

			// Ray to raycast hit
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				MapTile3D clickTile = hit.transform.GetComponent<MapTile3D>();
				
				if(clickTile != null)
				{
					bool isCheckOk = false;
					List<int> disableClickTileList = new List<int>();
					disableClickTileList.Add(11);
					disableClickTileList.Add(19);
					disableClickTileList.Add(33);
					disableClickTileList.Add(42);
					disableClickTileList.Add(55);
					// While the guide is open, only guide steps 11, 19, 33, 42 and 55 allow a
					// click. For example, step 19 passes and step 20 blocks. With the guide
					// closed, any tile click passes.
					if (disableClickTileList.Contains(SingletonEx<NewbieCtr>.instance.curIndex) && SingletonEx<NewbieCtr>.instance.isGuideOpen)
					{
						isCheckOk = true;
					}
					else if(!SingletonEx<NewbieCtr>.instance.isGuideOpen)
					{
						isCheckOk = true;
					}

					// A moving map, a touch on UI, or a guide step that is not allowed drops the
					// click.
					if(SingletonEx<RegionMapviewCtr>.instance.isMapMoving() || SingletonEx<RegionMapviewCtr>.instance.isTouchUI() || !isCheckOk)
					{
						return;
					}

					Debug.LogError("isMapMoving:" + (!SingletonEx<RegionMapviewCtr>.instance.isMapMoving()) + ":isGuideOpen:" + (!SingletonEx<RegionMapviewCtr>.instance.isTouchUI()));
					clickTile.onClickTile();
				}
			}
		}
	}

}
