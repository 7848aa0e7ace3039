/*
 * Binds one server slot to a ServerListEntry and handles clicks on it. DoStart fills the UI fields
 * from a GameObject, assigns serverData, whose setter redraws the name and state text, and wires a
 * Button to OnPointerClick. Selection is shared through the static LoginServerListView.LastState:
 * a click unselects the previous state, selects this one and reports the server to
 * LoginServerListCtr. Maintenance and full servers are handled separately: a "key1" value in
 * TrustList selects them without reporting, a full server goes on only if its id is in the "S_H_L"
 * history, and a maintenance server shows a popup instead.
 */
using UnityEngine;

using UnityEngine.UI;

public class UIServerState : ComponentEx
{
    public UnityEngine.UI.Image BackGround;
    #region UI_ITEM
    private const string stateHotImg = "UI_DL_Biaoqian_HuoBao_01";
    private const string stateNormalImg = "UI_DL_Biaoqian_Liuchang_01";
    private const string stateMaintainImg = "UI_DL_Biaoqian_weihu_01";
    private const string stateNewImg = "UI_DL_Biaoqian_Liuchang_01";
    private const string strImgUnSelected = "tongyong_anniu1";
    private const string strImgSelected = "tongyong_anniu11";
    public UnityEngine.UI.Image ui_StateImg;
    public UnityEngine.UI.Text ui_StateText;
    public UnityEngine.UI.Text ui_SeverName;
    public UnityEngine.UI.Image ui_ImageAvatar;
    public UnityEngine.UI.Image ui_ItemBg;
    public UnityEngine.UI.Image ui_ItemSelectBg;
    #endregion
    public BaseWindow ownerWindow;
    public const int stateMaintain = 0;  //服务器状态：0 维护中 
    public const int stateHot = 1;       //服务器状态  1. 火爆
    public const int stateEasy = 2;      //服务器状态  2. 轻松
    public const int stateFull = 3;       //服务器状态： 3 火爆 
    public const int stateNew = 4;       //服务器状态： 4 新区

    private ServerListEntry mServer;
    /// <summary>
    /// Setting the value redraws the slot through UpdateView, which reads the entry's fields, so
    /// assign a non-null entry.
    /// </summary>
    public ServerListEntry serverData
    {
        get
        {
            return mServer;
        }
        set
        {
            mServer = value;
            UpdateView();
        }
    }

    private UIServerItem owner = null;
    /// <summary>
    /// Looked up in the parents and cached once found. While none is found, each read looks again.
    /// </summary>
    public UIServerItem ownerItem
    {
        get
        {
            if(owner == null)
            {
                owner = gameObject.GetComponentInParent<UIServerItem>();
            }
            return owner;
        }
    }
    public void DoStart(GameObject obj, ServerListEntry data)
    {
        this.AutoSetGoProperty(this, obj);
        BackGround = gameObject.GetComponent<UnityEngine.UI.Image>();
        serverData = data;
        // Existing click listeners are removed first, so repeated DoStart calls leave a single
        // OnPointerClick handler.
        UnityEngine.UI.Button bt = obj.getOrAddComponent<UnityEngine.UI.Button>();
        if (bt != null)
        {
            bt.onClick.RemoveAllListeners();
            bt.onClick.AddListener(OnPointerClick);
        }

        // The slot for the current server becomes the shared LastState, so a later click can
        // unselect it.
        if (data.ServerId == ServerList.CurrentServer.ServerId)
        {
            LoginServerListView.LastState = this;
        }
    }

    public void SetAvatarEnable(bool value)
    {
        ui_ImageAvatar.gameObject.SetActive(value);
    }

    public void OnPointerClick()
    {
        // Only for a server other than the current one: adds levelLoaded through addListenerOnce
        // for PLAY_SOUND, then dispatches PLAY_SOUND with the sound name.
        if (mServer.ServerId != ServerList.CurrentServer.ServerId)
        {
            SingletonTemplate<GlobalED>.Singleton.ED.addListenerOnce((int)GameEvent.PLAY_SOUND, levelLoaded);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)GameEvent.PLAY_SOUND, "EVDATO_xuanren_01");
        }

        if ((mServer.ServerStatus == stateMaintain) || (mServer.ServerStatus == stateFull))
        {
            // A "key1" value found in TrustList selects a maintenance or full server and shows a
            // notice. It returns before onServerClicked, so the controller is not told of the
            // choice.
            string s = PlayerPrefs.GetString("key1", "-1");
            if (SingletonEx<CommonCtr>.instance.Model.getServerList().TrustList.Contains(s))
            {
                if (LoginServerListView.LastState != null)
                {
                    LoginServerListView.LastState.UnSelect();
                }
                LoginServerListView.LastState = this;
                Select();
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20148)), 2, true);
                return;
            }
            // A full server is selectable only when its id is in the "S_H_L" history. Otherwise
            // the click does nothing.
            if (mServer.ServerStatus == stateFull)
            {
                bool isNewSever = true;
                string s1 = PlayerPrefs.GetString("S_H_L", string.Empty);
                string[] serverArray = s1.split('+');
                if (serverArray == null)
                    serverArray = new string[0];
                foreach(string idd in serverArray)
                {
                    if(idd == mServer.ServerId.ToString())
                    {
                        isNewSever = false;
                        break;
                    }
                }
                if (isNewSever)
                {
                    return;
                }
            }
            else if (mServer.ServerStatus == stateMaintain)
            {
                // A maintenance server shows a popup with its Desc, or a fallback text when Desc
                // is empty, and is not selected.
                if (!string.IsNullOrEmpty(mServer.Desc))
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView(BeanFactory.getLanguageContent(20001), mServer.Desc, PopupType.SingleBtn);
                }
                else
                {
                    SingletonEx<CommonCtr>.instance.ShowThirdView(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(10161), PopupType.SingleBtn);
                }
                return;
            }
        }
        // The normal path: move the shared selection to this slot, report the server, store it as
        // tempSelectServer, then re-highlight entries by the current server id.
        if (LoginServerListView.LastState != null)
        {
            LoginServerListView.LastState.UnSelect();
        }
        LoginServerListView.LastState = this;
        Select();
        SingletonEx<LoginServerListCtr>.instance.onServerClicked(mServer);
        SingletonEx<LoginServerListCtr>.instance.view.tempSelectServer = mServer;
        SingletonEx<LoginServerListCtr>.instance.view.SetItemState();
    }
    private void UpdateView()
    {
        // ServerName holds a language id, so it must parse as an int.
        ui_SeverName.text = BeanFactory.getLanguageContent(int.Parse(mServer.ServerName));
        ui_ImageAvatar.enabled = false;

        // Only stateNew writes the state text. For the other states, including stateHot and
        // stateFull, which share a case, the text is left as it was.
        switch (mServer.ServerStatus)
        {
            case stateMaintain:
                break;
            case stateHot:
            case stateFull:
                break;
            case stateEasy:
                break;
            case stateNew:
                ui_StateText.text = BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_5985));
                break;
        }
    }

    /// <summary>
    /// SetLastSelect and Select both show the highlight, and SetNotSelect and UnSelect both hide
    /// it.
    /// </summary>
    public void SetLastSelect()
    {
        ui_ItemSelectBg.gameObject.SetActive(true);
    }
    public void SetNotSelect()
    {
        ui_ItemSelectBg.gameObject.SetActive(false);
    }

    public void Select()
    {
        ui_ItemSelectBg.gameObject.SetActive(true);
    }
    public void UnSelect()
    {
        ui_ItemSelectBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reacts only when the event data is the sound name sent on click, and then dispatches
    /// PLAY_LAST_SOUND.
    /// </summary>
    private void levelLoaded(BaseEvent evt)
    {
        if (evt.Data.ToString() == "EVDATO_xuanren_01")
        {
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)GameEvent.PLAY_LAST_SOUND);
        }
    }
}
