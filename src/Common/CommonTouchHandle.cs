/*
 * Inspects presses on the screen. On a key or mouse press in Update it clears the region map's
 * follow object, then casts physics rays from the main UI camera and the region map camera through
 * the mouse position. The results are held in local flags. OnPointerClick only checks whether the
 * pointer is over UI and logs.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CommonTouchHandle : MonoBehaviour, IPointerClickHandler
{

    // Use this for initialization
    void Start()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        bool isClickedUI = EventSystem.current.IsPointerOverGameObject();
        Debug.LogError("12:");
    }


    // Update is called once per frame
    void Update()
    {

        // Input.anyKeyDown is true only in the frame a key or mouse button is first pressed, so
        // this runs once per press.
        if (Input.anyKeyDown)
        {
			RegionMapManager.instance.cleanFollowObj();
            Vector3 touchPos = Input.mousePosition;
            Ray mainRay = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI.ScreenPointToRay(touchPos);
            RaycastHit mainRayHit;
            Ray mapRay = RegionMapManager.instance.mapCamera.ScreenPointToRay(touchPos);
            RaycastHit mapRayHit;

            bool isInMain = false;
            bool isPointUI = false;
            // Physics.Raycast hits 3D colliders only. A hit sets isInMain, and isPointUI is set
            // only when the hit GameObject has one of the listed names.
            if (Physics.Raycast(mainRay, out mainRayHit))
            {
                isInMain = true;
                string name = mainRayHit.collider.gameObject.name;
                if (name.Equals("PlayerInfoBg") || name.Equals("MissionButton") || name.Equals("SwitchInfoButton") || name.Equals("ResourceButton")
					 || name.Equals("PlayInfoPanel") || name.Equals("MissionText") || name.Equals("functionListView") || name.Equals("menuItemView")
					|| name.Equals("zhanLing") || name.Equals("TroopScrollview"))
                {
                    isPointUI = true;
                }

            }
            else
            {
                isInMain = false;
                isPointUI = false;
            }

            bool isInRegionMap = false;
            bool isPointUIRegion = false;
            if (Physics.Raycast(mapRay, out mapRayHit))
            {
                isInRegionMap = true;

            }
            else
            {
                isInRegionMap = false;
                isPointUIRegion = false;
            }
        }
    }
}
