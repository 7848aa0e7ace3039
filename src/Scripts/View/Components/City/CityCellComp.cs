/*
 * Drives a category header cell that shows the type's title and icon. Its button toggles between
 * expanded and collapsed, turning itself half a turn each way and calling the handle (expand) or
 * handle2 (collapse) callback that CityListComp assigns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class CityCellComp : ComponentEx
{
    public Button ui_Button;
    public Text ui_CityTypeText;
    public Image ui_CityIcon;

    public UnityAction handle;
    public UnityAction handle2;
    private bool isDisplay;
    private long btnEnable;

    public void DoStart(GameObject go, EnumMapElementType cityType)
    {
        this.AutoSetGoProperty(this,go);
        // Clearing first keeps a single displayCity listener if DoStart runs again on the same
        // object.
        ui_Button.onClick.RemoveAllListeners();
        ui_Button.onClick.AddListener(displayCity);

        int titleId = 0;
        int iconId = 0;
        if(cityType == EnumMapElementType.ZhuJiDi)
        {
            titleId = 10216;
        }
        else if(cityType == EnumMapElementType.FenJiDi)
        {
            titleId = 10217;
            iconId = 57;
        }
        else if(cityType == EnumMapElementType.BingZhan)
        {
            titleId = 10218;
            iconId = 58;
        }
        else if(cityType == EnumMapElementType.ShaoSuo)
        {
            titleId = 10219;
            iconId = 59;
        }
        else if(cityType == EnumMapElementType.BaoLei)
        {
            titleId = 10220;
            iconId = 60;
        }

        ui_CityTypeText.text = BeanFactory.getLanguageContent(titleId);

        var bean = BeanFactory.getIconNameBeanById(iconId);
        // When no icon bean is found, the image keeps whatever sprite it already had.
        if (bean != null)
        {
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_CityIcon, bean.pic);
        }  
    }

    public void displayCity()
    {
        isDisplay = !isDisplay;
        // The button stays disabled for 0.5 seconds, the same length as the rotation tween. A
        // click in mid-turn therefore cannot flip isDisplay out of step with the rotation.
        ui_Button.enabled = false;

        if (isDisplay)
        {
            iTween.RotateBy(ui_Button.gameObject, new Vector3(0, 0, -0.5f), 0.5f);

            if (handle != null)
            {
                handle();
            }
        }
        else
        {
            iTween.RotateBy(ui_Button.gameObject, new Vector3(0, 0, 0.5f), 0.5f);

            if (handle != null)
            {
                handle2();
            }
        }

        btnEnable = CoroutineManager.Singleton.delayedCall(0.5f, () =>
        {
            ui_Button.enabled = true;
            CoroutineManager.Singleton.stopCoroutine(btnEnable);
            return;
        });
    }
}
