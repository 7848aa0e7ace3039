/*
 * On each left-button release, casts a physics ray from a camera through the mouse position and
 * invokes the registered callbacks when the hit object has this component and its name equals
 * handleId. The camera is fetched from the map UI camera on first need and then kept; with none,
 * nothing happens.
 */
using UnityEngine;
using System;

public class BoxColliderClickHandler : MonoBehaviour {
	private System.Action clickHandler;		//委托回调
	public Camera camera;
	public string  handleId;

    public void addListener(System.Action handler) {
		clickHandler += handler;
	}

	public void removeListener(System.Action handler) {
		clickHandler -= handler;
	}

	public void removeAllListeners() {
		clickHandler = null;
	}
	
	void handleCallBack() {
		if (clickHandler != null) {
			clickHandler();
		}
	}

	public void clear()
    {
		clickHandler = null;
	}

	public void OnDestory() {
		clear();
	}

    /// <returns>  是否需要过滤掉响应  true -> need</returns>
    public bool Update() {
        if (Input.GetMouseButtonUp(0))
        {
            if (camera == null) {
                camera = SingletonEx<CommonCtr>.instance.GetUICamera(UICameraEnum.camera_map);
            }
            if (camera == null) {
                return false;
            }
            Ray ray = camera.ScreenPointToRay(Input.mousePosition );
            RaycastHit hit;
            if (Physics.Raycast(ray , out hit))
            {
                BoxColliderClickHandler handle = hit.transform.GetComponent<BoxColliderClickHandler>();
                // Any instance whose handleId equals the hit object's name fires, not only the
                // component that was hit.
                if (handle != null && hit.transform.gameObject.name.Equals(this.handleId))
                {
                    handleCallBack();
                }
                
            }
        }
        return false;
    }
}
