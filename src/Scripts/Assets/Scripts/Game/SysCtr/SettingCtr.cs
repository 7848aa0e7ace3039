/*
 * Holds the settings controller, its data model and the cell components used by the settings view.
 * The controller creates SettingModel on first use, reads the selectable languages from the
 * language table and routes a language choice from a cell back to the open view. The model stores
 * which building-tag groups are hidden as one string in PlayerPrefs under CurBuildTagSet;
 * TagCellComponet writes it and isShowBuidTag reads it.
 */
using System.Collections.Generic;
using UnityEngine;
using Data.Containers;
using System.Reflection;
using Data.Beans;

/// <summary>
/// 设置管理器
/// </summary>
public class SettingCtr : Controller<SettingCtr> {
    #region members
    public SettingView view;
    /// <summary>
    /// Created on first read, so its constructor has loaded or seeded the PlayerPrefs entry before
    /// any caller uses it.
    /// </summary>
    public SettingModel Model
    {
        get
        {
            if (_model == null) {
                _model = new SettingModel();
            }
            return _model;
        }
        set { _model = value; }
    }

    private SettingModel _model;
    #endregion

    #region methods
    /// <summary>
    /// 语言类型
    /// </summary>
    public Dictionary<string, string> getLanguageTypeData() {
        Dictionary<string, string> languageDT = new Dictionary<string, string>();
        t_languageBean bean = null;
        // Only the row with key 9 is read; if it is missing the result is empty.
        GameDataManager.Instance.t_languageContainer.getMap().TryGetValue(9, out bean);
        if (bean != null) {
            PropertyInfo[] name = bean.GetType().GetProperties();
            foreach (PropertyInfo info in name) {
                // Each remaining property with non-empty text becomes an entry keyed by the
                // property name, so language codes are property names of t_languageBean.
                if (info.Name.Contains("t_id")) continue;
                string content = info.GetValue(bean, null).ToString();
                if (!string.IsNullOrEmpty(content)) {
                    languageDT.Add(info.Name, content);
                }
            }
        }
        return languageDT;
    }

    public void chooseLanguageType(string lanType) {
        // Forwards only while the view and its RootObject exist; otherwise a cell event does
        // nothing.
        if (view != null && view.RootObject != null) {
            view.chooseLanguageType(lanType);
        }
    }
    #endregion
}
/// <summary>
/// 数据
/// </summary>
public class SettingModel {
    #region members
    /// <summary>
    /// The two keys do not contain each other, so the substring checks in IsHasTagType cannot
    /// confuse them.
    /// </summary>
    public const string smallbuildTagKey = "smallBuildTag#";
    public const string bigbuildTagKey = "bigBuildTag#";
    public Dictionary<string, List<int>> chooseTagDic;
    private List<int> smallBuildTagList = new List<int>() { 150000, 160000 };
    private List<int> BigBuildTagList = new List<int>() { 170003, 170004, 170005, 170006, 170007, 170008, 170009, 170010, 180005, 180006, 180007, 180008, 180009, 180010 };
    /// <summary>
    /// A group key present in this string means that group is hidden.
    /// </summary>
    private string _CurBuildTag = string.Empty;
    #endregion

    #region methods
    public SettingModel() {
        chooseTagDic = new Dictionary<string, List<int>>();
        chooseTagDic.Add(smallbuildTagKey, smallBuildTagList);
        chooseTagDic.Add(bigbuildTagKey, BigBuildTagList);

        // With nothing saved, the small group is hidden by default: the string becomes
        // type:smallBuildTag#, which contains smallbuildTagKey, and is saved at once.
        _CurBuildTag = PlayerPrefs.GetString("CurBuildTagSet", string.Empty);
        if (string.IsNullOrEmpty(_CurBuildTag)) {
            _CurBuildTag = "type:" + smallbuildTagKey;
            PlayerPrefs.SetString("CurBuildTagSet", _CurBuildTag);
        }
    }

    public bool IsHasTagType(string keyStr) {
        if (!string.IsNullOrEmpty(_CurBuildTag) && _CurBuildTag.Contains(keyStr)) {
            return true;
        }
        return false;
    }

    /// <param name="isOn">true显示，false隐藏</param>
    public void setBuildTag(string keyStr, bool isOn) {
        // Every copy of the key is removed first and it is appended only when hiding, so it
        // appears at most once: from type:smallBuildTag#, passing true stores type:, and then
        // false stores type:smallBuildTag# again.
        _CurBuildTag = _CurBuildTag.Replace(keyStr, string.Empty);
        if (isOn == false) _CurBuildTag = _CurBuildTag + keyStr;
        PlayerPrefs.SetString("CurBuildTagSet", _CurBuildTag);
    }

    /// <summary>
    /// Returns false when elementType belongs to a hidden group. With the default string, 150000
    /// gives false because the small group is hidden, while 170003 gives true because the big key
    /// is absent.
    /// </summary>
    public bool isShowBuidTag(int elementType) {
        List<int> eTypeList = new List<int>();
        if (IsHasTagType(smallbuildTagKey)) {
            if (chooseTagDic.TryGetValue(smallbuildTagKey, out eTypeList) && eTypeList.Contains(elementType))
                return false;
        }

        if (IsHasTagType(bigbuildTagKey)) {
            if (chooseTagDic.TryGetValue(bigbuildTagKey, out eTypeList) && eTypeList.Contains(elementType))
                return false;
        }
        return true;
    }
    #endregion
}
/// <summary>
/// item
/// </summary>
public class LanguageCellComponet : ComponentEx {
    public UnityEngine.UI.Toggle ui_LanguageTog;
    public UnityEngine.UI.Text ui_LanguageTogTxt;

    private KeyValuePair<string, string> _data;

    public void DoStart(GameObject go, KeyValuePair<string, string> data) {
        AutoSetGoProperty(this, go);
        _data = data;
        ui_LanguageTogTxt.text = _data.Value;
        ui_LanguageTog.isOn = _data.Key == SingletonBehaviour<Main>.Singleton.CurLanguage;
        ui_LanguageTog.onValueChanged.AddListener(valueChanged);
    }

    /// <summary>
    /// 藉由此接口控制可以选择
    /// </summary>
    void valueChanged(bool ison) {
        Debug.LogError(_data + "-----" + ison);
        // Turning a cell on selects its language. Turning off the current language's cell forces
        // it back on, so the choice cannot be cleared; that fires this handler with true, and
        // chooseLanguageType then returns because the language is unchanged.
        if (ison) {
            SingletonEx<SettingCtr>.instance.chooseLanguageType(_data.Key);
        } else {
            if (_data.Key == SingletonBehaviour<Main>.Singleton.CurLanguage) ui_LanguageTog.isOn = true;
        }
    }

    public void setStatus(string lanType) {
        // Setting isOn fires valueChanged for each cell whose state actually changes.
        ui_LanguageTog.isOn = _data.Key == lanType;
    }
}
/// <summary>
/// item
/// </summary>
public class PushCellComponet : ComponentEx {
    public UnityEngine.UI.Toggle ui_PushTog;
    public UnityEngine.UI.Text ui_PushTogTxt;

    private string _data;

    public void DoStart(GameObject go, string data) {
        AutoSetGoProperty(this, go);
        _data = data;
        ui_PushTogTxt.text = _data;
        // Push cells always start off, and their handler only logs.
        ui_PushTog.isOn = false;
        ui_PushTog.onValueChanged.AddListener(valueChanged);
    }

    void valueChanged(bool ison) {
        Debug.LogError(_data + "-----" + ison);
    }
}
/// <summary>
/// item
/// </summary>
public class TagCellComponet : ComponentEx {
    public UnityEngine.UI.Toggle ui_TagTog;
    public UnityEngine.UI.Text ui_TagTogTxt;

    private string _data;

    public void DoStart(GameObject go, string data) {
        AutoSetGoProperty(this, go);
        _data = data;
        int langeageId = 0;
        // Keys other than the two known ones keep id 0 for the label.
        if (_data == SettingModel.smallbuildTagKey) {
            langeageId = 30130;
        } else if (_data == SettingModel.bigbuildTagKey) {
            langeageId = 30131;
        }
        ui_TagTogTxt.text = BeanFactory.getLanguageContent(langeageId);
        // On means the group is shown, the inverse of IsHasTagType.
        ui_TagTog.isOn = !SingletonEx<SettingCtr>.instance.Model.IsHasTagType(_data);
        ui_TagTog.onValueChanged.AddListener(valueChanged);
    }

    /// <summary>
    /// 藉由此接口控制可以选择
    /// </summary>
    void valueChanged(bool ison) {
        // On removes the key so the group is shown, off appends it so the group is hidden, and the
        // result is saved to PlayerPrefs.
        SingletonEx<SettingCtr>.instance.Model.setBuildTag(_data, ison);
    }
}
