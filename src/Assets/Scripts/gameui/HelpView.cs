/*
 * A help panel that registers with its controller on load and pops its scene when either of its
 * close buttons is clicked.
 */
using Data.Beans;
using LitJson;
using Message;
using UnityEngine;
using UnityEngine.UI;


public class HelpView : UIView<HelpView>
{
	public Transform ui_HelpView;
	public Button ui_CloseForPlane;
	public Button ui_btnClose;

	#region Core

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted ();
		//赋值
		AutoSetGoProperty(this);
		// 将视图给控制器
		SingletonEx<HelpViewCtr>.instance.view = this;
		RootObject.SetActive(true);
        ui_HelpView.gameObject.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

	}

	protected override void AddListener()
	{
		base.AddListener ();
        // The close button uses the gameObject event helper while the plane uses onClick;
        // OnDestroy removes each one the same way it was added.
        ui_btnClose.gameObject.addListener(WinEventType.OnClick, closeCurrentScene);
        ui_CloseForPlane.onClick.AddListener(closeCurrentScene);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
        ui_btnClose.gameObject.removeListener(WinEventType.OnClick, closeCurrentScene);
        ui_CloseForPlane.onClick.RemoveListener(closeCurrentScene);
	}
    private void closeCurrentScene()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }
	#endregion
}
