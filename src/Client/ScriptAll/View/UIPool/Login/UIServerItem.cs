/*
 * Drives one row of the login server list, which holds up to two server slots, ui_ImageOne and
 * ui_ImageTwo. DoStart binds the slot fields from the given object, then fills the slots from the
 * first two valid ids of the "S_H_L" history. It creates a UIServerState for each filled slot and
 * adds it to the ServerStateList of LoginServerListCtr's view. SetEnableLen shows as many slots as
 * there are servers.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIServerItem : ComponentEx
{
    #region UI_ITEM
    public Transform ui_ImageOne;
    public Transform ui_ImageTwo;
    #endregion

    public UIServerState serverItemOneComponent;
    public UIServerState serverItemTwoComponent;
    
    public void DoStart(GameObject obj)
    {
        this.AutoSetGoProperty(this, obj);
        setHistoryList();
    }

    /// <summary>
    /// An entry counts only if it parses as an int and ServerList.GetServerByID finds it. A valid
    /// second entry takes slot one when the first was invalid, so "x+12" with server 12 known fills
    /// only ui_ImageOne.
    /// </summary>
    private void setHistoryList()
    {
        string s = PlayerPrefs.GetString("S_H_L", string.Empty);
        string[] serverArray = s.split('+');
        if (serverArray == null)
            serverArray = new string[0];
        int count = 0;
        if (serverArray.Length >= 1)
        {
            int i = -1;
            if (int.TryParse(serverArray[0], out i))
            {
                ServerListEntry server = ServerList.GetServerByID(int.Parse(serverArray[0]));
                if (server != null)
                {
                    count++;
                    serverItemOneComponent = new UIServerState();
                    serverItemOneComponent.DoStart(ui_ImageOne.gameObject, server);
                    SingletonEx<LoginServerListCtr>.instance.view.ServerStateList.Add(serverItemOneComponent);
                }
            }
        }

        if (serverArray.Length >= 2)
        {
            int i = -1;
            if (int.TryParse(serverArray[1], out i))
            {
                ServerListEntry server = ServerList.GetServerByID(int.Parse(serverArray[1]));
                if (server != null)
                {
                    count++;
                    if (count == 1)
                    {
                        serverItemOneComponent = new UIServerState();
                        serverItemOneComponent.DoStart(ui_ImageOne.gameObject, server);
                        SingletonEx<LoginServerListCtr>.instance.view.ServerStateList.Add(serverItemOneComponent);
                    }
                    else if (count == 2)
                    {
                        serverItemTwoComponent = new UIServerState();
                        serverItemTwoComponent.DoStart(ui_ImageTwo.gameObject, server);
                        SingletonEx<LoginServerListCtr>.instance.view.ServerStateList.Add(serverItemTwoComponent);
                    }
                }
            }
        }
        SetEnableLen(count);
        // With no valid history, the controller is asked to resize the frame.
        if (count == 0)
        {
            SingletonEx<LoginServerListCtr>.instance.setImageFrameSize();
        }
    }

    /// <summary>
    /// Rebinds slot one only if setHistoryList already created its state. Otherwise the call does
    /// nothing, and setImageTwo works the same way for slot two.
    /// </summary>
    public void setImageOne(ServerListEntry server)
    {
        if (serverItemOneComponent != null)
        {
            serverItemOneComponent.DoStart(ui_ImageOne.gameObject, server);
        }
    }
    public void setImageTwo(ServerListEntry server)
    {
        if (serverItemTwoComponent != null)
        {
            serverItemTwoComponent.DoStart(ui_ImageTwo.gameObject, server);
        }
    }
    /// <summary>
    /// A value of 0 hides both slots, 1 shows only the first, and 2 or more shows both.
    /// </summary>
    public void SetEnableLen(int value)
    {
        ui_ImageOne.gameObject.SetActive(value >= 1);
        ui_ImageTwo.gameObject.SetActive(value >= 2);
    }
}
