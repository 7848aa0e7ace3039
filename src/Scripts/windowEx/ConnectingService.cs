/*
 * Shows a spinning busy indicator. show() resets the static timers, then either pushes the scene
 * that creates the window or reactivates it invisibly. showMask then makes it visible and
 * schedules a quit prompt, and hide() cancels that prompt and deactivates the window. Update spins
 * the symbol and, when autoHide is set, hides the window with a notice after 15 unscaled seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;
using System;

public class ConnectingService : BaseWindowBehavior
{

	private const float outTime = 15f;

	public float Step = 10f;
	public Image Symbol;

	static private ConnectingService instance;

	static public bool isShowing {
		get {
			if (instance == null)
				return false;
			return instance.gameObject.activeSelf;
		}
	}

	static private float passedTime;
	static private bool autoHide;

	static private long quitDelayId;

	public override void onWinOpen ()
	{ 
		base.onWinOpen ();
		instance = this;
	}

	void Update ()
	{
		if (Symbol.fillAmount >= 1f)
			Symbol.fillAmount = 0f;
		// Advances by fixedDeltaTime * Step each frame, not by frame time; e.g. 0.02 × 10 = 0.2, a
		// full turn every five frames.
		Symbol.fillAmount += Time.fixedDeltaTime * Step;

		if (isShowing) {
			if (autoHide) {
				passedTime += Time.unscaledDeltaTime;
				if (passedTime >= outTime) {
					SingletonEx<CommonCtr>.instance.view.AddNotify (BeanFactory.getLanguageContent (Convert.ToInt16 (StrFixedLanguage.lang_4515)), Color.red);
					hide ();
				}
			}
		}
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		instance = null;
	}

	static public void show (bool autoClose = true, bool delayShow = true)
	{

		passedTime = 0;
		autoHide = autoClose;

		if (instance == null || instance.gameObject == null) {
			// No live window: pushing the scene creates it and onWinOpen sets instance; this call
			// does not activate or fade the window.
			Singleton<SceneManagerEx>.instance.PushScene (StrFixedScene.Scene_ConnectingService, typeof(SceneNormal));
			return;
		}

		instance.gameObject.SetActive (true);
		// Alpha 0 keeps the window invisible until showMask, so a hide within the first 0.5 s
		// never shows it.
		instance.getOrAddComponent<CanvasGroup> ().alpha = 0f;

		if (delayShow) {
			instance.delayCall (0.5f, showMask);
		} else {
			showMask ();
		}
	}

	static private void showMask ()
	{
		// While LoadingScreen is open this retries every 0.5 s; the quit prompt waits 24 s, or an
		// hour when GameStore is open.
		if (!WindowManager.Singleton.isWindowOpen ("LoadingScreen")) {
			float delayTime = 24f;
			if (WindowManager.Singleton.isWindowOpen ("GameStore")) {
				delayTime = 60 * 60;
			}
			quitDelayId = instance.delayCall (delayTime, quitGame);
			instance.getOrAddComponent<CanvasGroup> ().alpha = 1f;
		} else {
			instance.delayCall (0.5f, showMask);
		}
	}

	static void quitGame ()
	{
		if (isShowing)
			SingletonEx<CommonCtr>.instance.ShowThirdView<string> (BeanFactory.getLanguageContent (20001), BeanFactory.getLanguageContent (10154), PopupType.SingleBtn, null, SingletonTemplate<ConnectManager>.Singleton.quitGame);
	}

	/// <summary>
	/// Cancels any pending quit prompt even when the window is not showing; a quitDelayId of 0
	/// means none is pending.
	/// </summary>
	static public void hide ()
	{
		if (quitDelayId > 0) {
			if (instance != null)
				instance.cancelDelayCall (quitDelayId);
			quitDelayId = 0;
		}


		if (!isShowing)
			return;

		if (instance != null) {
			instance.gameObject.SetActive (false);
		}
	}
}
