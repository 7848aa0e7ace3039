/*
 * Base for full-screen windows. On open it deactivates other open windows, except a fixed set of
 * names and anything under the Guide panel, and it pushes its name on a shared stack. On close it
 * pops that stack. When the stack is empty it restores every hidden window; otherwise it
 * reactivates only the window now on top. Windows built with hideMainCamera also share a counter.
 * The game camera is disabled half a second after such a window opens and is re-enabled when the
 * last one closes.
 */
using System.Collections.Generic;

using UnityEngine;

public class FullScreenWindow : BaseEffectWindow
{
	protected bool mHideMainCamera;

	/// <summary>
	/// Names of open full-screen windows, most recent on top. It is static, so nested full-screen
	/// windows of any subclass share one order.
	/// </summary>
	private static Stack<string> FullWinLst = new Stack<string>();
	/// <summary>
	/// Number of open camera-hiding windows. The camera comes back only when this drops to 0, so
	/// with two such windows open it stays off until both close.
	/// </summary>
	private static int HideMainCameraCount = 0;
	/// <summary>
	/// Id of the pending delayed hide, -1 before any is scheduled. One id is shared, so each new
	/// open replaces the earlier pending call.
	/// </summary>
	private static long mHideMainCameraAnim = -1L;

	public FullScreenWindow(string name, bool hideMainCamera = false, WinEffectType effectType = WinEffectType.none)
		: base(name, effectType)
	{
		mHideMainCamera = hideMainCamera;
	}

	public override void onOpen(Transform parent, object winParam = null, UILayout layout = UILayout.Center)
	{
		// Runs before this window is opened, so it is not yet open and is not hidden along with
		// the others.
		displayOtherWindow(false);

		FullWinLst.Push(Name);

		base.onOpen(parent, winParam, layout);
		if (mHideMainCamera)
		{
			HideMainCameraCount++;
			CoroutineManager.Singleton.stopCoroutine(mHideMainCameraAnim);
			mHideMainCameraAnim = CoroutineManager.Singleton.delayedCall(0.5f, hideMainCamera);
		}
	}

	public override void onClose()
	{
		if (mHideMainCamera)
		{
			HideMainCameraCount--;
			if (HideMainCameraCount <= 0)
			{
				// Cancels a still-pending hide, so a window closed within 0.5 s of opening does
				// not leave the camera disabled.
				CoroutineManager.Singleton.stopCoroutine(mHideMainCameraAnim);
				if (SingletonBehaviour<GameCameraController>.Singleton != null)
				{
					SingletonBehaviour<GameCameraController>.Singleton.GetComponent<Camera>().enabled = true;
				}
			}
		}
		base.onClose();

		if (FullWinLst.Count <= 0)
		{
			Logger.err("FullScreenWindow list count is 0 !");
		}
		else
		{
			// Pops the most recent name, not necessarily this window's, so full-screen windows are
			// expected to close in reverse order of opening.
			FullWinLst.Pop();
		}

		if (FullWinLst.Count <= 0)
		{
			displayOtherWindow(true);
		}
		else
		{
			// Only the top window is reactivated; deeper full-screen windows stay inactive until
			// they reach the top.
			BaseWindow win = WindowManager.Singleton.getWindow(FullWinLst.Peek());
			if (win != null && win.IsOpen && win.TransformExt != null)
			{
				win.TransformExt.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Sets the active state of every open window in the map, except the listed names and windows
	/// parented under the Guide panel.
	/// </summary>
	private void displayOtherWindow(bool flag)
	{
		BaseWindow win = null;
		foreach (KeyValuePair<string, BaseWindow> item in WindowManager.Singleton.getWindowMap().Container)
		{
			win = item.Value;
			if (win.Name == WinNames.NotifyTip)
			{
				continue;
			}

			if (win.Name == WinNames.ConnectingService)
			{
				continue;
			}

			if (win.Name == WinNames.MainCityMain)
			{
				continue;
			}

			if (win.Name == WinNames.RollNotifier)
			{
				continue;
			}

			if (win.Name == WinNames.LoadingScreen)
			{
				continue;
			}

			if (win.Name == WinNames.MainCityOtherPlayerMain)
			{
				continue;
			}

			if (win.TransformExt != null && win.TransformExt.IsChildOf(WindowManager.Singleton.getPanel(UILayer.Guide)))
			{
				continue;
			}

			if (win != null && win.IsOpen && win.TransformExt != null)
			{
				win.TransformExt.gameObject.SetActive(flag);
			}
		}
	}

	void hideMainCamera()
	{
		if (SingletonBehaviour<GameCameraController>.Singleton != null)
		{
			SingletonBehaviour<GameCameraController>.Singleton.GetComponent<Camera>().enabled = false;
		}
	}
}
