//统计
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Message;

/// <summary>
/// One statistics cell for a tile group. Its selection mark follows whether curType is in the list
/// saved under the user id in PlayerPrefs.
/// </summary>
public class TongjiComp : ComponentEx
{
    //领地名称LingdiName
    public Text ui_LingdiName;
    //选择框(selectIcon)
    public Transform ui_SelectIcon;
    //按钮
    Button curButton;
    //是否被选择
    bool isSelect;
    public mapTileType curType;

    /// <summary>
    /// tileList must hold at least one tile, because its first tile names the group. The five
    /// building types show the name and count; resource types also show Lv. and the level.
    /// </summary>
    public void DoStart(GameObject go, mapTileType tileType, List<MapTileInfo> tileList)
    {
        AutoSetGoProperty(this, go);
        curType = tileType;
        t_landNameBean landBean = BeanFactory.getLandNameBeanById(tileList[0].elementType);
        if (tileType == mapTileType.fencheng || tileType == mapTileType.chengqu || tileType == mapTileType.baolei 
            || tileType == mapTileType.bingzhan || tileType == mapTileType.shaosuo)
        {
            ui_LingdiName.text = landBean.name + "  <color=#FFD964>" + tileList.Count + "</color>";
        }
        else
        {
            ui_LingdiName.text = landBean.name +"Lv."+ landBean.level +"  <color=#FFD964>"+ tileList.Count + "</color>";
        }
        
        selectTileTypeList temp = new selectTileTypeList();
        // With no saved entry, every cell starts selected, which matches what refreshView saves on
        // first open.
        if (!PlayerPrefs.HasKey(DataMgr.instance.user.userId.ToString()))
        {
            isSelect = true;
        }else
        {
            string str = PlayerPrefs.GetString(DataMgr.instance.user.userId.ToString());
            temp = JsonUtility.FromJson<selectTileTypeList>(str);
            if (temp.list.Contains((int)tileType))
            {
                isSelect = true;
            }
            else
            {
                isSelect = false;
            }
        }
        ui_SelectIcon.gameObject.SetActive(isSelect);
        // The listener is replaced rather than added, so running DoStart again keeps a single
        // handler.
        curButton = go.getOrAddComponent<Button>();
        curButton.onClick.RemoveAllListeners();
        curButton.onClick.AddListener(onSelect);
    }

    //刷新界面状态
    public void refreshCell(bool isSel)
    {
        // Changes only the mark; saving the list is left to the caller.
        isSelect = isSel;
        ui_SelectIcon.gameObject.SetActive(isSelect);
    }

    /// <summary>
    /// Toggles the mark and saves. With no saved entry yet, it saves every mapTileType value,
    /// leaving out curType when deselected. Otherwise it adds or removes curType; Remove drops only
    /// one occurrence. It then asks PersonalInfoCtr to refresh the territory view.
    /// </summary>
    void onSelect()
    {
        isSelect = !isSelect;
        ui_SelectIcon.gameObject.SetActive(isSelect);
        selectTileTypeList temp = new selectTileTypeList();
        if (!PlayerPrefs.HasKey(DataMgr.instance.user.userId.ToString()))
        {
            foreach (mapTileType t in System.Enum.GetValues(typeof(mapTileType)))
            {
                if (isSelect || t != curType)
                {
                    temp.list.Add((int)t);
                }
            }
            string str = JsonUtility.ToJson(temp);
            PlayerPrefs.SetString(DataMgr.instance.user.userId.ToString(), str);
        }else
        {
            string str1 = PlayerPrefs.GetString(DataMgr.instance.user.userId.ToString());
            temp = JsonUtility.FromJson<selectTileTypeList>(str1);
            if (isSelect)
            {
                temp.list.Add((int)curType);
            }else
            {
                temp.list.Remove((int)curType);
            }
            string str = JsonUtility.ToJson(temp);
            PlayerPrefs.SetString(DataMgr.instance.user.userId.ToString(), str);
        }
        PersonalInfoCtr.instance.refreshTerritory();
    }
}
