/*
 * Static helpers for Unity transforms and UI layout. They collect direct children, rotate and
 * offset 2D points, convert screen points to world or view positions, and instantiate prefabs
 * under a parent. Two circle layouts place items on a ring. layoutAverageCirle spaces them evenly
 * through getAverageCirclePosition. layoutCirle uses a fixed angular step from getRadianGap and
 * radianForDistance, fed into getCirclePosition. Both layout methods reparent each item and reset
 * its scale and rotation before setting its local position.
 */
using UnityEngine;
using System.Collections;

public class CommonToolF {

	public static ArrayList FindChildren(Transform transform){
		// Only direct children are collected, in sibling order; a transform with no children
		// yields an empty list.
		ArrayList tfList = new ArrayList();
		for(int i =0; i < transform.childCount; i++){
			tfList.Add(transform.GetChild(i));
		}

		return tfList;
	}
	/// <summary>
	/// 向量的位移
	/// </summary>
	/// <returns>The translation.</returns>
	/// <param name="oldPos">Old position.</param>
	/// <param name="offset">Offset.</param>
	/// <param name="degree">Degree.</param>
	public static Vector2 PositionTranslation(Vector2 oldPos, Vector2 offset, float degree){
		// Rotates oldPos by minus degree and then adds offset. For example, oldPos (1,0) at 90
		// degrees with zero offset gives (0,-1).
		float cos = Mathf.Cos(Mathf.Deg2Rad * degree);
		float sin = Mathf.Sin(Mathf.Deg2Rad * degree);
		float newX = offset.x + cos * oldPos.x + sin * oldPos.y;
		float newY = offset.y - sin * oldPos.x + cos * oldPos.y;


		return new Vector2(newX, newY);
	}

	/// <summary>
	/// 位置在界面中平移
	/// </summary>
	/// <returns>The translation.</returns>
	/// <param name="fromPos">From position.</param>
	/// <param name="toPos">To position.</param>
	public static Vector2 PositionTranslation(Vector2 fromPosInView, Vector2 toPosInScreen, Camera camera){
		//找到是WorldToScreenPoint中心向左平移的差距多少  再转化为 (fromPosInView)中心向左平移的差距多少
		Vector2 v2 = new Vector2 (Screen.width, Screen.height);
		// The screen point is measured from the screen centre and doubled, with y flipped, and
		// then added to fromPosInView. For example, on a 1080-wide screen, toPosInScreen.x 540
		// leaves fromPosInView.x unchanged.
		float newX = toPosInScreen.x*2 - v2.x + fromPosInView.x;
		float newY = Screen.height*2 - toPosInScreen.y*2 - v2.y + fromPosInView.y;
		
		return new Vector2(newX, newY);
	}

	/// <summary>
	/// 坐标平移
	/// </summary>
	/// <returns>The translation.</returns>
	/// <param name="fromPos">From position.</param>
	/// <param name="toPos">To position.</param>
	public static Vector2 PositionTranslation(Vector2 fromPos, Vector2 offset){
		// Adds offset to fromPos component by component, with no rotation.
		float newX = offset.x + fromPos.x;
		float newY = offset.y + fromPos.y;

		return new Vector2(newX, newY);
	}

	/// <summary>
	/// 获取一个屏幕位置在世界的位置
	/// </summary>
	/// <returns>The world position.</returns>
	/// <param name="screenPos">屏幕坐标.</param>
	public static Vector3 GetWorldPos(Vector2 screenPos, Transform transform){
		Camera camera = Camera.main;	
		// The depth passed is the z distance between the transform and Camera.main, so the result
		// lies on the transform's z plane.
		return camera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, Mathf.Abs(transform.position.z - camera.transform.position.z)));
	}


	/// <summary>
	/// 克隆物体并挂在节点下
	/// </summary>
	/// <returns>The game object.</returns>
	public static GameObject createGameObject(GameObject prefab, Transform parent){
		// These overloads default to the local origin, the prefab's name, unit scale and identity
		// rotation.
		Vector2 v2 = new Vector2 (0, 0);
		return createGameObject (prefab, parent, v2, prefab.name, Vector3.one, Quaternion.identity);
	}

	public static GameObject createGameObject(GameObject prefab, Transform parent, Vector2 position){

		return createGameObject (prefab, parent, position, prefab.name, Vector3.one, Quaternion.identity);
	}

	public static GameObject createGameObject(GameObject prefab, Transform parent, Vector2 position, string name){
		
		return createGameObject (prefab, parent, position, name, Vector3.one, Quaternion.identity);
	}

	public static GameObject createGameObject(GameObject prefab, Transform parent, Vector2 postion, string name, Vector3 scale, Quaternion rotation){
		GameObject go = GameObject.Instantiate (prefab);
		// The parent is set first, so the scale and position assigned next are local to it;
		// rotation is assigned in world space, and local z is forced to 0.
		go.transform.SetParent (parent);
		go.transform.localScale = scale;
		go.transform.rotation = rotation;
		go.name = name;
		go.transform.localPosition = new Vector3 (postion.x, postion.y, 0);

		return go;
	}


	/// <summary>
	/// 圆形布局, 平均间隔
	/// </summary>
	/// <param name="inView">In view.</param>
	/// <param name="center">Center.</param>
	/// <param name="itemList">Item list.</param>
	/// <param name="radius">Radius.</param>
	/// <param name="degree">Degree.</param>
	/// //originIndex  原点的Index -1 为无 中心
	/// //isOppsite 生成的顶点是否顺时针旋转
	public static void layoutAverageCirle(Transform inView, Vector2 center, ArrayList itemList, float radius, float degree,int originIndex, bool isClockwise){
		// Items must be Transforms, since each entry is cast with 'as' and then used directly. An
		// empty list does nothing.
		int totalCount = itemList.Count;
		for(int i=0; i < itemList.Count; i++){
			Transform tfItem = itemList[i] as Transform ;
			tfItem.SetParent(inView);
			tfItem.localScale = Vector3.one;
			tfItem.rotation = Quaternion.identity;
			Vector2 postion = getAverageCirclePosition(totalCount, center, radius, degree, originIndex, i, isClockwise);
			tfItem.localPosition = postion;
		}
	}

	public static Vector2 getAverageCirclePosition(int totalCount, Vector2 center, float radius, float degree, float originIndex, int index, bool isClockwise ){
		int clockwise = -1;

		if (!isClockwise) {
			clockwise = 1;
		} else {
			clockwise = -1;
		}

		// The angle is direction × (index − originIndex) / totalCount × 2π plus degree in radians.
		// For example, with 4 items, originIndex 0, degree 90 and counter-clockwise order, index 1
		// lands at π, i.e. (center.x − radius, center.y).
		float x = radius * Mathf.Cos (clockwise * (index - originIndex) / totalCount * 2 * Mathf.PI + Mathf.Deg2Rad * degree);
		float y = radius * Mathf.Sin (clockwise * (index - originIndex) / totalCount * 2 * Mathf.PI + Mathf.Deg2Rad * degree);
		Vector2 postion = new Vector2 (center.x + x, center.y + y);

		return postion;
	}

	/// <summary>
	///  已知距离和半径求弧度
	/// </summary>
	/// <returns>The for distance.</returns>
	/// <param name="distance">Distance.</param>
	/// <param name="radius">Radius.</param>
	public static float radianForDistance(float distance, float radius){
		// This is four times asin(distance / (2·radius)). For distance equal to radius it gives
		// 4·π/6 ≈ 2.09, and any distance above 2·radius makes Asin return NaN.
		float radian = Mathf.Asin (0.5f * distance / radius) * 2 * 2;
		return radian;
	}

	/// <summary>
	/// 获取弧度增量 中心开始
	/// </summary>
	/// <returns>The radian gap.</returns>
	/// <param name="smallRadius">Small radius.</param>
	/// <param name="radius">Radius.</param>
	/// <param name="lengthRadian">Length radian.</param>
	public static float getRadianGap(float smallRadius, float radius, float lengthRadian){
		
		// Combines the angle of an arc of length lengthRadian with the angle from
		// radianForDistance for smallRadius.
		float radianGap = lengthRadian/radius + radianForDistance(smallRadius, radius);
		return radianGap;
	}

	/// <summary>
	/// 根据中心位置关系获取圆上某个位置的坐标
	/// </summary>
	/// <returns>The circle position.</returns>
	/// <param name="center">Center.</param>
	/// <param name="radius">Radius.</param>
	//isClockwise //顺时针
	public static Vector2 getCirclePosition(Vector2 center, float offsetRadian, float originIndex, float radianGap,
	                                        int index, float radius, bool isClockwise){
		int clockwise = -1;

		if (!isClockwise) {
			clockwise = 1;
		} else {
			clockwise = -1;
		}

		// Items step by radianGap from originIndex, with the sign set by isClockwise. For example,
		// originIndex 1, index 0, gap 0.5, counter-clockwise and offset 0 gives the angle −0.5.
		float x = radius * Mathf.Cos ((index - originIndex) * radianGap * clockwise + offsetRadian);
		float y = radius * Mathf.Sin ((index - originIndex) * radianGap * clockwise + offsetRadian);
		Vector2 position = new Vector2 (center.x + x, center.y + y);

		return position;
	}
	/// <summary>
	/// 圆形布局
	/// </summary>
	/// <param name="inView">In view.</param>
	/// <param name="itemList">Item list.</param>
	/// <param name="center">Center.</param>
	/// <param name="offsetDegree">偏离文职弧度.</param>
	/// <param name="originIndex">Origin index 居中索引值.</param>
	/// <param name="radianGap">Radian gap 剩余弧度 弧度间距和item大小计算.</param>
	/// <param name="radius">半径.</param>
	/// <param name="isClockwise">顺时针,逆时针.</param>
	public static void layoutCirle(Transform inView, 
	                               ArrayList itemList,
	                               Vector2 center,
	                               float offsetDegree,
	                               float originIndex, 
	                               float lengthRadianGap, 
	                               float radius, 
	                               bool isClockwise) {
		int totalCount = itemList.Count;
		float offsetRadian = offsetDegree * Mathf.Deg2Rad;
		float radianGap = 0;
		for(int i=0; i < itemList.Count; i++){
			Transform tfItem = itemList[i] as Transform ;
			tfItem.SetParent(inView);
			tfItem.localScale = Vector3.one;
			tfItem.rotation = Quaternion.identity;

			// The gap is computed once from the first item's RectTransform width, so every item
			// shares it; that first item must have a RectTransform.
			if(i == 0) {
				radianGap = getRadianGap(tfItem.GetComponent<RectTransform>().sizeDelta.x * 0.5f, radius, lengthRadianGap);
			}
			Vector2 position = getCirclePosition(center, offsetRadian, originIndex, radianGap, i, radius, isClockwise);
			tfItem.localPosition = position;
		}
	}

	/// <summary>
	/// 设置RectTransform的大小
	/// </summary>
	/// <param name="trans">Trans.</param>
	/// <param name="sizeDelta">Size delta.</param>
	public static void setStrechOfRectTransfrom(Transform trans, Vector3 localPosition, Vector2 sizeDelta){
		UnityEngine.Debug.Log ("sizedelta:" + sizeDelta);
		RectTransform rectTrans = trans.GetComponent<RectTransform> ();
		// Sets localPosition and sizeDelta on the RectTransform; what sizeDelta means in pixels
		// depends on that RectTransform's anchors.
		rectTrans.localPosition = localPosition;
		rectTrans.sizeDelta = sizeDelta;
	}

	public static void test(){
		UnityEngine.Debug.Log ("teststsssssssssssssssssssssssssssssss");
	}

}
