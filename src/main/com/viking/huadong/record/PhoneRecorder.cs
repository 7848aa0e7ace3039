/*
 * Popup for entering a phone number and a QQ number. show registers and opens it on the popup
 * layer. onQueDing checks both fields with checkFormat and, off iPhone, shows a notice. The stored
 * values are sent through PhoneRecordService by onFenXiangBack, or by onFenXiangJieGuo when the
 * event data's text contains "1". Cancelling opens a two-button dialog whose confirm sends a
 * refuse request and closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PhoneRecorder : BaseWindowBehavior
{
    public InputField TxtPhone;
    public InputField TxtQQ;

    public static void show()
    {
        // Each call registers a new BaseWindow under the name before opening it.
        SingletonTemplate<WindowManager>.Singleton.registerWindows(new BaseWindow("RecordPhone"));
        SingletonTemplate<WindowManager>.Singleton.open("RecordPhone", null, UILayout.Center, UILayer.Popup);
    }

    public override void onWinOpen()
    {
        base.onWinOpen();
        // The listener stays until OnDestroy removes it.
        SingletonTemplate<GlobalED>.Singleton.ED.addListener((int)eventID.FenXiangJieGuo, onFenXiangJieGuo);
    }

    /// <summary>
    /// checkFormat assigns both fields before validating, so they hold the last text read even when
    /// validation failed.
    /// </summary>
    string phone;
    string qq;

    public void onQueDing()
    {
        if(checkFormat())
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20162)), 2, true);
            }
        }
    }

    void onFenXiangJieGuo(BaseEvent evt)
    {
        // This is a substring test, so data text such as "1" or "10" both count as success.
        if (evt.Data.ToString().Contains("1"))
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20163)), Color.red, 2, true);
            SingletonTemplate<PhoneRecordService>.Singleton.reqRecordPhone(phone, qq);
            closeWindow();
        }
        else
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(10162), BeanFactory.getLanguageContent(10163),
                PopupType.DoubleBtn, null, onSureQuXiao, null, null, null);
    }

    public void onQueXiao()
    {
        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10163),
            PopupType.DoubleBtn, null, onSureQuXiao, null, null, null);
    }

    void onSureQuXiao()
    {
        SingletonTemplate<PhoneRecordService>.Singleton.reqRefuseRecord();
        closeWindow();
    }
    public void onFenXiangBack()
    {
        SingletonTemplate<PhoneRecordService>.Singleton.reqRecordPhone(phone, qq);
    }
    /// <summary>
    /// Checks run in order and stop at the first failure, each with its own notice. Example: a
    /// 10-character phone fails the length check; qq "12345" passes, while "12345a" fails the digit
    /// check.
    /// </summary>
    bool checkFormat()
    {
        qq = TxtQQ.text;
        phone = TxtPhone.text;

        // Only ASCII 0–9 count as digits; any other character, including full-width digits, fails.
        string allNumber = "0123456789";

        if (phone.Length != 11)
        {
            Logger.err("电话号码长度不对");
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20166)), Color.red, 2, true);
            return false;
        }

        foreach (char c in phone.ToCharArray())
        {
            if (!allNumber.Contains(c.ToString()))
            {
                Logger.err("电话号码格式不对");
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20167)), Color.red, 2, true);
                return false;
            }
        }
        if (qq.Length < 5 || qq.Length >15)
        {
            Logger.err("QQ号长度不对: " + qq.Length);
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20168)), Color.red, 2, true);
            return false;
        }
        foreach (char c in qq.ToCharArray())
        {
            if (!allNumber.Contains(c.ToString()))
            {
                Logger.err("QQ号格式不对");
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_20169)), Color.red, 2, true);
                return false;
            }
        }
        return true;
    }

    protected override void OnDestroy()
    {
        // Removes the same listener that onWinOpen added.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener((int)eventID.FenXiangJieGuo, onFenXiangJieGuo);
        base.OnDestroy();
    }
}
