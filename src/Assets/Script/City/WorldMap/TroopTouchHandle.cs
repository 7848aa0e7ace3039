/*
 * Each frame in which any key or mouse button goes down, this raycasts the UI at the mouse
 * position. It hides the march item info unless a hit object is named TroopScrollview or has
 * thirdPopView in its name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TroopTouchHandle : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Keyboard presses also trigger this, and the raycast still uses the current mouse
				// position.
				if (Input.anyKeyDown) {
						var mousePos = Input.mousePosition;
						var pointerData = new PointerEventData (EventSystem.current);
						//创建一个新的指针
						pointerData.position = mousePos;
						List<RaycastResult> raycastResult = new List<RaycastResult> ();
						//创建一个射线，用来射UI
						//哪个点中UI
						EventSystem.current.RaycastAll (pointerData, raycastResult);
						//开始遍历这个数组
						bool isTroopTouch=false;
						foreach (var go in raycastResult) {
								if (go.gameObject.name.Equals ("TroopScrollview") || go.gameObject.name.Contains ("thirdPopView")) {
										isTroopTouch = true;
                    break;
								}
						}
						if(!isTroopTouch){
						SingletonTemplate<MarchPathMgr>.Singleton.hideMarchItemInfo ();
            }
				}
		}
}
