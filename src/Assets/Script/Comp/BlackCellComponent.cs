/*
 * One row of the black list: it shows the blocked user's name, and its remove button asks
 * PowerDetailCtr to remove that user id.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class BlackCellComponent : ComponentEx
{
    public Button ui_RemoveBtn;
    public Text ui_UserName;
    UserSimpleData _data;

    public void DoStart(GameObject go, UserSimpleData data)
    {
        AutoSetGoProperty(this, go);
        _data = data;
        ui_RemoveBtn.onClick.AddListener(removeClick);
        ui_UserName.text = _data.userName;
    }

    void removeClick()
    {
        SingletonEx<PowerDetailCtr>.instance.reqBlackList(_data.userId, DataHandleType.remove);
    }
}
