/*
 * Level-up popup that shows the new level in localized text and plays a 2D effect under the UI
 * canvas camera. Show resets any previous run, draws the popup on top and spawns the effect as a
 * child of the camera. It then schedules, after vfxLiveTime seconds, a 0.5 second fade of the text
 * followed by deactivation, and the destruction of the effect. If no canvas camera is found, the
 * popup deactivates itself and logs an error.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupLevelUp : BaseBehaviour
{
    private static PopupLevelUp instance;
    public Text ContentTxt;
    public Button CloseBtn;

    /// <summary>
    /// Name of the effect resource passed to Res. vfxLiveTime is the number of seconds from Show
    /// until the fade starts and the effect is destroyed.
    /// </summary>
    public string vfxName = "Level_UP_2D";
    public float vfxPlayTime = 1.5f;
    public float vfxLiveTime = 5.0f;
    private GameObject vfxObj;
    private Camera mainCamera;

    void Awake()
    {
        Start();
        ContentTxt = TransformExt.FindChild("ImageFrame/TextContent").GetComponent<Text>();
        CloseBtn = TransformExt.FindChild("ImageFrame/Button").GetComponent<Button>();
        transform.localScale = Vector3.one;
        (GetComponent<RectTransform>()).sizeDelta = Vector3.one * 10;
        (GetComponent<RectTransform>()).anchoredPosition = Vector3.zero;
        transform.localPosition = Vector3.zero;
    }

    public void Show(int level)
    {
        // These two calls clear leftovers from an earlier Show: an effect that is still alive, and
        // the text alpha that an earlier fade left at 0.
        KillVFX();
        onHide(1f);
        gameObject.SetActive(true);
        // Moving the popup to the last sibling draws it above the other children of its parent.
        transform.SetSiblingIndex(transform.parent.childCount - 1);
        // For example, level 12 with a ScaleFactor of 1 inserts <size="100">12</size> into the
        // localized format string.
        ContentTxt.text = string.Format(BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_4197)),
            "<size=\"" + (100f * WindowManager.ScaleFactor)+ "\">" + level + "</size>");
        // A Canvas in Screen Space - Overlay mode has no worldCamera, and in that case the effect
        // is not played.
        mainCamera = FindObjectOfType<Canvas>().worldCamera;
        if (mainCamera == null)
        {
            gameObject.SetActive(false);
            Logger.err("必须在使用UICamera的场景中才能播放升级UI特效.");
            return;
        }
        vfxObj = SingletonTemplate<Res>.Singleton.InstantiateCEffect(vfxName);
        vfxObj.transform.SetParent(mainCamera.transform,false);
        vfxObj.transform.localPosition = mainCamera.transform.forward;
        CloseBtn.interactable = false;
        // Both calls use the same delay, so the effect is destroyed while the 0.5 second text fade
        // is still running.
        delayCall(vfxLiveTime, HideEffect);
        delayCall(vfxLiveTime, KillVFX);
        AudioManager.Singleton.PlayUIMusicById(24);

    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void HideEffect()
    {
        // The tween drives onHide from 1 down to 0 over 0.5 s and then calls Hide.
        ZUITweenValue tv = gameObject.AddComponent<ZUITweenValue>();
        tv.from = 1;
        tv.to = 0;
        tv.Duration = 0.5f;
        tv.SetOnUpdate(onHide);
        tv.OnComplete = Hide;
        tv.Begin();
    }

    private void onHide(float value)
    {
        // A CanvasGroup is used so the alpha applies to the whole text object and its children.
        ContentTxt.gameObject.getOrAddComponent<CanvasGroup>().alpha = value;
    }

    private void KillVFX()
    {
        Destroy(vfxObj);
    }

    protected override void OnDestroy()
    {
        KillVFX();
        base.OnDestroy();
    }

    public static PopupLevelUp GetInstance()
    {
        return instance;
    }
}
