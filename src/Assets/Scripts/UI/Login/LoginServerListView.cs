/*
 * Builds the server selection popup. On load it registers itself with LoginServerListCtr,
 * localizes labels, fills the history item, the server rows and the group cells from CommonCtr's
 * server list model, and marks the current server. The chosen entry is held in tempSelectServer
 * and is written to ServerList.CurrentServer only when confirm is pressed. A per-frame callback
 * watches for a long hold gesture that opens a hidden input box, whose text onJiHuo handles.
 * saveServerToHistory is static and keeps recent server ids in PlayerPrefs.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoginServerListView : UIView<LoginServerListView>
{
	public Button ui_ImageClose;
	public Transform ui_PanelContent;
	public Text ui_SeverDesTitle;
	public ZUIScrollText ui_SeverDesContent;
	public Text ui_SeverListTip;


	public Transform ui_ImageFrame;
	public Transform ui_PanelServerList;
	public Transform ui_TextErr;
	public Transform ui_ImageLiShi;
	public Text ui_ListServerTip;
	
	public Transform ui_HistoryItem;
	public Transform ui_serverItem;

	public Button ui_ConfirmBtn;
	public Button ui_CurGroupBtn;
	public Text ui_CurGroupTxt;
	public Image ui_StatusImge;
	public Transform ui_GroupListPanel;
	public Transform ui_GroupCell;
	public Transform ui_GroupListContent;
	
	public List<UIServerState> ServerStateList { set; get; }
	public UIScrollRectEx serverList;
	public static UIServerState LastState;
	List<GameObject> objList = new List<GameObject>();
	private bool hasLast;
	public UIServerItem serverHistoryComponent;//登陆过的服务器


	public ServerListEntry tempSelectServer;//当前选择的

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
		AutoSetGoProperty(this);
		// Registering this view with the controller lets GroupCellComp clicks reach it through the
		// controller.
		SingletonEx<LoginServerListCtr>.instance.view = this;

		Debug.LogError("....................");
		RootObject.SetActive(true);
		
		ui_CurGroupBtn.onClick.AddListener(curGroupClick);

		ui_SeverDesTitle.text = BeanFactory.getLanguageContent(20299);
		ui_SeverListTip.text = BeanFactory.getLanguageContent(20300);
        ui_ListServerTip.text = BeanFactory.getLanguageContent(20301);
        

        onShow();
		setGroupPanel();
        
        
		comp = new PopUpViewComp();
		comp.DoStart(ui_PanelContent.gameObject);

		// Hooks onUpdate into FramefuncManager so the hold gesture is polled while the view is
		// loaded.
		FramefuncManager.Add(new FrameFunc(() =>
		{
			onUpdate();
			return false;
		}));
	}


	protected void onShow()
	{
        ui_ConfirmBtn.transform.FindChild("Text").GetComponent<Text>().text = BeanFactory.getLanguageContent(30011);
        //刷新数据
        ui_ConfirmBtn.onClick.RemoveAllListeners();
        ui_ConfirmBtn.onClick.AddListener(onBtnClick);
		// The selection starts at the current server, and SetItemState marks it and fills its
		// description.
		tempSelectServer = ServerList.CurrentServer;
		if (serverList == null)
		{
			serverList = ui_PanelServerList.gameObject.getOrAddComponent<UIScrollRectEx>();
		}

		ServerStateList = new List<UIServerState>();//服务器记录清空
		setHistoryList();
		setSeverList();
		SetItemState();

	}

	public void onBtnClick()
    {
        // This is the only place the pending selection is committed. Closing the popup through
        // ui_ImageClose discards it.
        ServerList.CurrentServer = tempSelectServer;
        Singleton<SceneManagerEx>.instance.PopScene();
        SingletonEx<LoginMainCtr>.instance.refreshServerTxt();
    }

	protected override void OnDestroy()
	{
		base.OnDestroy();
		objList.Clear();
	}

	protected override void AddListener()
	{
		base.AddListener();
		WindowEventExtension.addListener(ui_ImageClose.gameObject, WinEventType.OnClick, closeWindow, true);
	}

	private void setHistoryList()
	{
		serverHistoryComponent = new UIServerItem();
		serverHistoryComponent.DoStart(ui_HistoryItem.gameObject);

	}

	public static void saveServerToHistory(int id)
	{
		string str = PlayerPrefs.GetString("S_H_L", string.Empty);
		// If the stored value is exactly this id, there is nothing to change.
		if (str == id.ToString())
		{
			return;
		}

		string kept = string.Empty;
		// Only the last stored id that differs from this one is kept, so the saved string holds at
		// most two ids with the newest last. Example: stored 3+5 and id 7 give 5+7. Stored 3+5 and
		// id 5 give 3+5.
		foreach (string s in str.Split('+'))
		{
			if (s != id.ToString())
			{
				kept = s;
			}
		}
		str = kept;

		string[] strs = str.split('+');
		if(strs != null && strs.Length >= 1)
		{
			str = strs[strs.Length - 1] + "+" + id.ToString();
		}
		else
		{
			str += id;
		}

		PlayerPrefs.SetString("S_H_L", str);
	}

	private void setSeverList()
	{
		// The template row stays hidden and each entry gets an active clone. The error text shows
		// only when the list is null or empty.
		ui_serverItem.gameObject.SetActive(false);
		ServerListEntry[] severgroup = SingletonEx<CommonCtr>.instance.Model.getServerList().ServerLists;
		if(severgroup == null || severgroup.Length == 0)
		{
			ui_TextErr.gameObject.SetActive(true);
		}
		else {
			ui_TextErr.gameObject.SetActive(false);
		}

		for(int i = 0; severgroup != null && i < severgroup.Length; i++)
		{
			GameObject obj = null;
			obj = Object.Instantiate(ui_serverItem.gameObject) as GameObject;
			obj.gameObject.SetActive(true);
			UIServerState serverState = new UIServerState();
			serverState.DoStart(obj, severgroup[i]);
			objList.Add(obj);
			ServerStateList.Add(serverState);
			// Clones are appended to the scroll view in entry order. ReListChildern and Reposition
			// then lay the rows out once, after the loop.
			serverList.AddItemAt(objList[i], -1);
		}

		serverList.ReListChildern();

		serverList.Reposition(false, true);
	}

	private void NetError()
	{
		ui_TextErr.gameObject.SetActive(true);
		ui_PanelServerList.gameObject.SetActive(false);
	}

	public void SetItemState()
	{
		int serverCount = 0;

		foreach (var item in ServerStateList)
		{
			// The matching entry gets the last-select mark and its description is shown through
			// onServerClick. Every other entry is set to not selected.
			if (item.serverData.ServerId == tempSelectServer.ServerId)
			{
				item.SetLastSelect();
				serverCount = ServerStateList.IndexOf(item)/2;
				onServerClick(item.serverData);
			}
			else
			{
				item.SetNotSelect();
			}
		}
	}

	public void setGroupPanel()
	{
		ui_GroupListPanel.gameObject.SetActive(false);
		ui_GroupCell.gameObject.SetActive(false);
		// The label shows the first group's name, parsed as a language id. With no groups the
		// button is disabled and the label is blank.
		if(SingletonEx<CommonCtr>.instance.Model.getServerList().GroupServer.Length > 0)
		{
			ui_CurGroupTxt.text = BeanFactory.getLanguageContent(int.Parse(SingletonEx<CommonCtr>.instance.Model.getServerList().GroupServer[0].Name));
		}
		else
		{
			//处理大区空
			ui_CurGroupBtn.enabled = false;
			ui_CurGroupTxt.text = string.Empty;
		}

		showGroupList();
	}

	public void showGroupList()
	{
		// i++ and i-- cancel out, so i stays 0. Each pass destroys child 0 immediately, childCount
		// drops, and the loop ends when the content is empty.
		for (int i = 0; i < ui_GroupListContent.childCount; i++, i--)
		{
			Object.DestroyImmediate(ui_GroupListContent.GetChild(i).gameObject);
		}
		ServerGroupListEntry[] groupArr = SingletonEx<CommonCtr>.instance.Model.getServerList().GroupServer;

		if (groupArr.Length == 0)
		{
			return;
		}

		for (int i = 0; i < groupArr.Length; ++i)
		{
			ServerGroupListEntry data = groupArr[i];
			GameObject cell = Object.Instantiate(ui_GroupCell.gameObject);
			cell.SetActive(true);
			cell.transform.SetParent(ui_GroupListContent);
			cell.transform.localScale = Vector3.one;
			cell.transform.localPosition = Vector3.zero;
			GroupCellComp comp = new GroupCellComp();
			comp.DoStart(cell,data);
		}
	}
	public void hideGroupPanel()
	{
		// The status image rotation tracks the panel: -90 degrees when hidden here, 90 when shown
		// in showGroupPanel.
		ui_StatusImge.transform.localRotation = Quaternion.Euler(new Vector3(0,0,-90f));
		ui_GroupListPanel.gameObject.SetActive(false);
	}

	public void showGroupPanel()
	{
		ui_StatusImge.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90f));
		ui_GroupListPanel.gameObject.SetActive(true);
	}

	private void curGroupClick()
	{
		if(ui_GroupListPanel.gameObject.activeSelf == true)
		{
			hideGroupPanel();
		}
		else
		{
			showGroupPanel();
		}
	}

	/// <summary>
	/// A group click only closes the panel; this method does not change the server rows.
	/// </summary>
	public void onGroupClick(ServerGroupListEntry groupInfo)
	{
		hideGroupPanel();
	}

	public void onServerClick(ServerListEntry serverInfo)
	{
		ui_SeverDesContent.SetText(ServerList.getSeverDesc(serverInfo));
	}


	/// <summary>
	/// mouseDownTime is -1 while nothing is held. showed is static, so once the box has opened, no
	/// later instance of this view checks the gesture again.
	/// </summary>
	private long mouseDownTime = -1;
	private static bool showed;
	public void onUpdate()
	{
	    if (showed)
	    {
	        return;
	    }
        // Timing starts when three touches or the left mouse button are down, and any release
        // resets the timer.
        if (Input.touchCount == 3 || Input.GetMouseButton(0))
        {
            if (mouseDownTime == -1)
            {
                mouseDownTime =  TimeUtils.currentMilliseconds();
            }
        }
        else
        {
            mouseDownTime = -1;
        }

        // After more than 15000 ms of holding, the box opens if the touches split two on the left
        // half and one on the right. It also opens whenever OpenGM is 1.
        if (mouseDownTime > 0 && TimeUtils.currentMilliseconds() - mouseDownTime > 15 * 1000 )
        {
            int touchLeft = 0;
            int touchRight = 0;
            foreach (var touch in Input.touches)
            {
                if (touch.position.x < Screen.width / 2)
                {
                    touchLeft ++;
                }
                else
                {
                    touchRight ++;
                }
            }
            
            if (touchLeft == 2 && touchRight == 1)
            {
                SingletonEx<CommonCtr>.instance.showInputText(BeanFactory.getLanguageContent(20286), BeanFactory.getLanguageContent(20287), onJiHuo, 1000);
                showed = true;
            }
            if (AppConfigList.Current.OpenGM == 1 && !showed)
            {
                SingletonEx<CommonCtr>.instance.showInputText(BeanFactory.getLanguageContent(20286), BeanFactory.getLanguageContent(20287), onJiHuo, 1000);
                showed = true;
            }
        }
    }

    void onJiHuo(string str)
    {
        ServerList server_list = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (str == "whoami")
        {
            return;
        }
        else if (str.Contains("sw@"))
        {
            // For sw@ and g@ input, the text after the first @ must equal server_list.Back;
            // otherwise the command does nothing.
            string content = str;
            string[] strs = content.split('@');
            content = strs[1];
            if (!string.IsNullOrEmpty(content) && content == server_list.Back)
            {
                string value = PlayerPrefs.GetString("WanYongserverlist", string.Empty);
                // Toggles WanYongserverlist between the value test and deleted. It then clears the
                // Config folder under the application path and quits the application.
                if (value == "test")
                {
                    PlayerPrefs.DeleteKey("WanYongserverlist");
                }
                else
                {
                    PlayerPrefs.SetString("WanYongserverlist", "test");
                }
                
                string configPath = GameConfig.getAppliactionPath + "/Config";
                AppUpdater.ClearFolder(configPath);
                Application.Quit();
            }
            return;
        }
        else if (str.Contains("g@"))
        {
            string content = str;
            string[] strs = content.split('@');
            content = strs[1];
            if (!string.IsNullOrEmpty(content) && content == server_list.Back)
            {
                // Sets WanYongGuide to 1, then quits the application.
                PlayerPrefs.SetString("WanYongGuide", "1");
                Application.Quit();
            }
            return;
        }
        else if (str == server_list.Back)
        {
            // Input exactly equal to Back shows a notice. It then rebuilds GroupServer as the
            // existing groups, then one empty group, then the GroupMaintainServer groups.
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(System.Convert.ToInt16(StrFixedLanguage.lang_20144)), Color.red, 2f, true);
            List<ServerGroupListEntry> tempList = new List<ServerGroupListEntry>();
            foreach (var group in server_list.GroupServer)
            {
                tempList.Add(group);
            }
            ServerGroupListEntry server_entry = new ServerGroupListEntry();
            server_entry.serverList = new List<ServerListEntry>();
            tempList.Add(server_entry);
            foreach (var group in server_list.GroupMaintainServer)
            {
                tempList.Add(group);
            }
            server_list.GroupServer = tempList.ToArray();
        }
    }

    PopUpViewComp comp;
	void closeWindow()
	{
		// Closing goes through PopUpViewComp, which is given popUpViewClose as the callback that
		// pops this scene.
		comp.onCloseCurScene(popUpViewClose);
	}
	void popUpViewClose()
	{
		Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_LoginServerList);
	}

	bool oy()
	{
		// Has the same body as the per-frame lambda registered in OnLoadCompleted.
		onUpdate();
		return false;
	}
}
