/*
 * Pans the region map's 3D camera by drag. MyStart subscribes the view's return-to-city button to
 * camera moves, then initialises RegionMapManager at the main city's star and coordinate, falling
 * back to the view's mainCityPos and star 0. Beginning a drag clears the followed object and hides
 * all tile menus. Each drag event moves the camera against the pointer, lets RegionMapManager
 * rescroll the tiles and reports the new centre. Ending the drag passes the centre coordinate to
 * RegionMapviewCtr, which requests new data only if the centre has moved far enough.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Cherry.K3DButtonEx
{
    /// <summary>
    /// 大地图拖动: 挂在 ui_RegionMapMono 上; MyStart 以主城为中心初始化 RegionMapManager,
    /// 拖动时平移地图相机, 让格子网跟着滚动 (onScrolling), 松手后请求新范围的地图数据
    /// </summary>
    public class RegionMapScrollMono : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>相机移动后通知新的中心位置</summary>
        public event Action<Vector2> OnCameraMove;

        private RegionMapview mView;
        private bool mDragging;

        public bool IsMoving { get { return mDragging; } }

        public void MyStart(RegionMapview view)
        {
            mView = view;
            // Unsubscribing first keeps repeated MyStart calls from adding the same handler twice.
            OnCameraMove -= view.UpdateReturnToCityButton;
            OnCameraMove += view.UpdateReturnToCityButton;
            if (view.uf_MainCamera3D == null)
            {
                Debug.LogError("RegionMapScrollMono: the map camera is missing");
                // Returns before RegionMapManager is initialised; the event subscription above is
                // kept.
                return;
            }
            Vector2 center = view.mainCityPos;
            int starId = 0;
            Message.City mainCity = SingletonEx<DataMgr>.instance.getMainCity();
            if (mainCity != null && mainCity.coord != null)
            {
                center = ToolsEx.pointToVec2(mainCity.coord);
                starId = mainCity.starId;
            }
            RegionMapManager.instance.init(starId, (int)center.x, (int)center.y, view.uf_MainCamera3D);
        }

        public void StopMove()
        {
            // OnDrag checks this flag, so the rest of the current drag is ignored until a new drag
            // begins.
            mDragging = false;
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            mDragging = true;
            RegionMapManager.instance.cleanFollowObj();
            SingletonEx<RegionMapviewCtr>.instance.hideTileMenu(MapTileMenu.HideType.all);
        }

        public void OnDrag(PointerEventData eventData)
        {
            Camera cam = RegionMapManager.instance.mapCamera;
            if (!mDragging || cam == null)
            {
                return;
            }
            // 屏幕像素换成地面上的距离 (相机越高一像素越远), 地图随手指移动, 相机反向
            float unitsPerPixel = Mathf.Abs(cam.transform.position.y) / Mathf.Max(1, Screen.height);
            Vector3 pos = cam.transform.position;
            pos.x -= eventData.delta.x * unitsPerPixel;
            // Screen y maps to world z, and the camera's height is left unchanged.
            pos.z -= eventData.delta.y * unitsPerPixel;
            cam.transform.position = pos;
            RegionMapManager.instance.onScrolling();
            if (OnCameraMove != null)
            {
                OnCameraMove(RegionMapManager.instance.CurrCenterPos);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            mDragging = false;
            if (RegionMapManager.instance.mapCamera != null)
            {
                SingletonEx<RegionMapviewCtr>.instance.requestMapDataBeyondScreen(RegionMapManager.instance.CurrentCenterCoord);
            }
        }
    }
}
