/*
 * Shows the login server list. On show it reads the saved server history from PlayerPrefs, builds
 * one tab title per server group and selects the tab that holds the current server. When the
 * table's index changes, onTableIndexChanged fills a scroll list with pooled row objects, two
 * servers per row, and SetItemState highlights the current server. objList starts with the
 * template item and is cleared on close. onUpdate watches for a long hold and then opens an input
 * popup, whose text onJiHuo compares with the server list's Back value. The static
 * saveServerToHistory keeps the "S_H_L" string that setHistoryList reads.
 */
using System.Collections.Generic;
using System;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPanelServerList : BaseWindow
{
    protected static UIPanelServerList mSingleton = null;
	public UIPanelServerList(string name) : base(name) 
	{
        // mSingleton is set only when the exact type is UIPanelServerList, so a subclass instance
        // never replaces it.
        if (GetType() == typeof(UIPanelServerList))
            mSingleton = this;
    }
    public static UIPanelServerList Singleton { get { return mSingleton; } }

    #region UI_ITEM
    public Transform ui_ModuleServerItem;
    public Transform ui_TextErr;
    public Transform ui_PanelSeverList;

    public static UIServerState LastState = null;

    /// <summary>
    /// Pool of row objects reused across tab changes. Entry 0 is the template item added in onShow,
    /// and later entries are clones of it.
    /// </summary>
    List<GameObject> objList = new List<GameObject>();

    public ZUITable Table;
    public UIScrollRectEx serverList;

    #region Server Title List
    public UIScrollRectEx ui_serverTitleList;
    #endregion

    public UIServerItem ui_HistoryItem;
    public Transform ui_ImageLiShi;
    public Transform ui_ImageFrame;
    public Text ui_TextVersion;
    #region Button
    public Button ui_ImageClose;
    #endregion
    #endregion

    /// <summary>
    /// Replaced with a new empty list on each tab change, before SetItemState walks it.
    /// </summary>
    public List<UIServerState> ServerStateList { get; private set; }

    protected override void onShow()
    {
        base.onShow();

        // Table and serverList fall back to components on ui_PanelSeverList when they were not
        // assigned.
        if (Table == null)
        {
            Table = ui_PanelSeverList.GetComponent<ZUITable>();
        }
        if (serverList == null)
        {
            serverList = ui_PanelSeverList.GetComponent<UIScrollRectEx>();
        }

        // hasLast is true when "key3" holds a stored int. The default -123 marks it absent, so a
        // stored -123 also reads as absent.
        hasLast = !PlayerPrefs.GetInt("key3", -123).ToString().Equals("-123");

        // Seeds the pool with the template so the first row reuses it instead of cloning it.
        objList.Add(this.ui_ModuleServerItem.gameObject);
            
        // History comes first, then groups. InitailizeList ends by picking the tab of the current
        // server.
        setHistoryList();
        InitailizeList();
        
        ServerList currentServerList = SingletonEx<CommonCtr>.instance.Model.getServerList();
        if (currentServerList == null)
        {
            ui_TextVersion.text = BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20141));
        }
        else
        {
            // Builds one line for each non-null part. For example, Version "1.2" and AppVersion
            // "3" give "Version:  1.2\nAppVersion:  3". A null Version leaves a leading line
            // break.
            string vTxt = string.Empty;
            if (currentServerList.Version != null)
                vTxt += "Version:  " + currentServerList.Version;
            if (currentServerList.ResourceVersion != null)
                vTxt += "\nResVersion:  " + currentServerList.ResourceVersion;
            if (currentServerList.AppVersion != null)
                vTxt += "\nAppVersion:  " + currentServerList.AppVersion;
            ui_TextVersion.text = vTxt;
        }
    }
    protected override void OnAutoSetUIProperty()
    {
        this.AutoSetUIProperty(this);
    }

    public override void onClose()
    {
        base.onClose();

        // Clearing lets the next onShow start the pool again from the template.
        objList.Clear();
    }

    protected override void addListeners()
    {
        ui_ImageClose.gameObject.addListener(WinEventType.OnClick, closeWindow);
    }

    protected override void removeListeners()
    {
        ui_ImageClose.gameObject.removeListener(WinEventType.OnClick, closeWindow);
    }

    /// <summary>
    /// Counts how many of the first two '+'-separated entries of "S_H_L" both parse as ints and
    /// resolve through ServerList.GetServerByID. That count sets how many history slots
    /// ui_HistoryItem shows.
    /// </summary>
    private void setHistoryList()
    {
        string s = PlayerPrefs.GetString("S_H_L", string.Empty);
        string[] serverArray = s.split('+');
        if (serverArray == null)
            serverArray = new string[0] ;
        int count = 0;

        // Entries past the second are ignored, and an entry that fails to parse or resolve adds
        // nothing. So "abc+12", with server 12 known, gives a count of 1.
        if (serverArray.Length >= 1)
        {
            int i = -1;
            if(int.TryParse(serverArray[0],out i))
            {
                ServerListEntry server = ServerList.GetServerByID(int.Parse(serverArray[0]));
                if (server != null)
                {
                    count++;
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
                }
            }
        }
        ui_HistoryItem.SetEnableLen(count);
        // With no valid history the history label is hidden, and the frame gets a fixed position
        // and size.
        if (count == 0)
        {
            ui_ImageLiShi.gameObject.SetActive(false);
            ui_ImageFrame.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -228);
            ui_ImageFrame.GetComponent<RectTransform>().sizeDelta = new Vector2(532, 465);
        }
    }
    /// <summary>
    /// Keeps at most two ids, with the newest last.
    /// </summary>
    public static void saveServerToHistory(int id)
    {
        string s = PlayerPrefs.GetString("S_H_L", string.Empty);
        string idStr = id.ToString();
        List<string> ids = new List<string>(s.Split('+'));
        // Reselecting the only stored id leaves the string unchanged.
        if (ids.Count == 1 && ids[0] == idStr)
        {
            return;
        }
        // Removing the id first moves a repeated id to the end. With "3+7" and id 3, ids become
        // ["7"] and the result is "7+3".
        ids.RemoveAll(x => x == idStr);
        s = string.Join("+", ids.ToArray());
        string[] serverArray = s.split('+');
        // Only the last remaining entry is kept before the new id is appended. For example, "3+7"
        // with id 9 becomes "7+9", given that split divides the string the way Split does.
        if (serverArray != null && serverArray.Length >= 1)
        {
            s = serverArray[serverArray.Length - 1] + "+" + id.ToString();
        }
        else
        {
            s = s + id;
        }
        PlayerPrefs.SetString("S_H_L", s);
    }

    /// <summary>
    /// Runs when the table's selected tab changes, and index picks GroupServer[index]. Each row
    /// shows two servers, so a group of n servers needs (n+1)/2 rows.
    /// </summary>
    private void onTableIndexChanged(int index)
    {
        serverList.ReListChildern();
        List<ServerListEntry> listServer = SingletonEx<CommonCtr>.instance.Model.getServerList().GroupServer[index].serverList;

        int count = 0;
        // Grows the pool to cover the rows, cloning the template only when the pool is too short.
        // For 5 servers i runs 0, 2, 4, which gives 3 rows.
        for (int i = 0; i < listServer.Count; i += 2)
        {
            GameObject obj = null;
            if (count < objList.Count)
            {
                obj = objList[count];
            }
            else
            {
                obj = (GameObject)GameObject.Instantiate(this.ui_ModuleServerItem.gameObject);
                objList.Add(obj);
            }

            count++;
        }
        // Row i covers servers 2i and 2i+1. With 5 servers, rows 0 and 1 enable two slots, row 2
        // enables one, and any extra pooled rows are deactivated.
        for (int i = 0; i < objList.Count; i++)
        {
            int n = i * 2;
            if (n < listServer.Count)
            {
                objList[i].SetActive(true);
                serverList.AddItemAt(objList[i], -1);
                objList[i].transform.localScale = Vector3.one;

                var item = objList[i].GetComponent<UIServerItem>();
                n++;
                if (n < listServer.Count)
                {
                    item.SetEnableLen(2);
                }
                else
                {
                    item.SetEnableLen(1);
                }
            }
            else
            {
                objList[i].SetActive(false);
            }
        }
        // The version text stays inactive while the scroll list relists and repositions its
        // children, then is shown again.
        ui_TextVersion.gameObject.SetActive(false);
        serverList.ReListChildern();
        serverList.Reposition(false, true);
        ui_TextVersion.gameObject.SetActive(true);
        ServerStateList = new List<UIServerState>();

        SetItemState();
    }

    /// <summary>
    /// Registers the tab callback and builds one tab title per server group. With no server data it
    /// shows the error text instead and stops.
    /// </summary>
    private void InitailizeList()
    {
        ServerList currentServerList = SingletonEx<CommonCtr>.instance.Model.getServerList();

        // Removing before adding keeps a single registration across repeated shows.
        Table.RemoveChangeIndexCallback(onTableIndexChanged);
        Table.AddChangeIndexCallback(onTableIndexChanged);
        
        if (currentServerList == null || currentServerList.ServerLists == null || currentServerList.ServerLists.Length == 0)
        {
            ui_serverTitleList.gameObject.SetActive(false);
            NetError();
            return;
        }
        ui_serverTitleList.gameObject.SetActive(true);
        if (this.serverList == null)
        {
            this.serverList = mWinPrefab.GetComponent<UIScrollRectEx>();
        }
        ui_TextErr.gameObject.SetActive(false);

        for (int i = 0, count = currentServerList.GroupServer.Length; i < count; i++)
        {
            // Extra titles are cloned from the first one under the same parent, so Table needs at
            // least one title to start with.
            if (Table.TableTitles.Count <= i)
            {
                GameObject tableTitle = Table.TableTitles[0].gameObject;
                GameObject obj = GameObject.Instantiate(tableTitle);
                obj.transform.SetParent(tableTitle.transform.parent);
                obj.transform.localScale = Vector3.one;
                Table.AddTitle(obj.GetComponent<ZUITableTitle>());
            }
            Table.TableTitles[i].gameObject.GetComponentInChildren<Text>().text = currentServerList.GroupServer[i].Name;
        }
        ui_serverTitleList.ReListChildern();
        ui_serverTitleList.Reposition();

        SetTableToLastIndex();
    }

    /// <summary>
    /// Hides the server item template and shows the error text.
    /// </summary>
    private void NetError()
    {
        ui_TextErr.gameObject.SetActive(true);
        ui_ModuleServerItem.gameObject.SetActive(false);
    }

    bool inited;
    /// <summary>
    /// Set in onShow from "key3". SetTableToLastIndex shows the TextLast marker only when it is
    /// true.
    /// </summary>
    bool hasLast;
    int lastTableIndex;

    /// <summary>
    /// Selects the first group that contains ServerList.CurrentServer, then shows the "TextLast"
    /// child only on that group's title when hasLast is set. If no group contains the current
    /// server, no index is set and every marker is hidden.
    /// </summary>
    void SetTableToLastIndex()
    {
        ServerList currentServerList = SingletonEx<CommonCtr>.instance.Model.getServerList();
        int defultTableIndex = -1;
        int serverGroupLength = currentServerList.GroupServer.Length;
        for (int i = 0; i < serverGroupLength; i++)
        {
            ServerGroupListEntry group = currentServerList.GroupServer[i];
            for (int j = 0, count = group.serverList.Count; j < count; j++)
            {
                if (group.serverList[j].ServerId == ServerList.CurrentServer.ServerId)
                {
                    defultTableIndex = i;
                    Table.SetCurrentIndex(defultTableIndex);
                    break;
                }
            }
            if (defultTableIndex != -1) break;
        }

        for (int i = 0, count = Table.TableTitles.Count; i < count; i++)
        {
            Transform label = Table.TableTitles[i].transform.FindChild("TextLast");
            if (label != null)
            {
                if (hasLast && defultTableIndex != -1)
                    label.gameObject.SetActive(i == defultTableIndex);
                else
                    label.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Highlights the entry that matches the current server and clears the rest, then scrolls to
    /// its row. Two entries share a row, so list index 5 maps to row 2, and row 0 gets no scroll
    /// call.
    /// </summary>
    private void SetItemState()
    {
        int selectedIndex = 0;

        foreach (UIServerState item in ServerStateList)
        {
            if (item.serverData.ServerId == ServerList.CurrentServer.ServerId)
            {
                item.SetLastSelect();
                selectedIndex = ServerStateList.IndexOf(item)/2;
            }
            else
            {
                item.SetNotSelect();
            }
        }
        if (selectedIndex > 0)
        {
            serverList.goToIndex(selectedIndex);
        }
        // TextVersion is moved to a fixed local position after each refresh.
        ui_PanelSeverList.FindChild("PanelContent/TextVersion").localPosition = new Vector3(-160, 100, 0);
    }

    /// <summary>
    /// Start time of the current hold in milliseconds, or -1 when nothing is held.
    /// </summary>
    private long mouseDownTime = -1;
    /// <summary>
    /// Static, so the popup opens at most once per run of the app, across every instance of this
    /// window.
    /// </summary>
    private static bool showed = false;
    /// <summary>
    /// A hold counts while three touches are down or mouse button 0 is pressed. After more than
    /// 15000 ms of unbroken hold, the checks below may open the input popup.
    /// </summary>
    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        if (showed == true) return;
        if ((Input.touchCount == 3) || Input.GetMouseButton(0))
        {
            if (mouseDownTime == -1)
                mouseDownTime = TimeUtils.currentMilliseconds();
        }
        else
        {
            mouseDownTime = -1;
        }


        if (mouseDownTime > 0 && (TimeUtils.currentMilliseconds() - mouseDownTime) > 15 * 1000)
        {
            int leftCount = 0;
            int rightCount = 0;
            // With touches, two on the left half of the screen and one on the right open the
            // popup. A mouse-only hold has no touches, so it reaches only the OpenGM check.
            foreach (Touch t in Input.touches)
            {
                if (t.position.x < Screen.width / 2)
                {
                    leftCount++;
                }
                else
                {
                    rightCount++;
                }
            }
            if (leftCount == 2 && rightCount == 1)
            {
                ThreeLinePopup.GetInstance().Show(BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20142)),
                    BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20143)),
                    string.Empty, BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20143)),
                    onJiHuo, BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20143)));
                ThreeLinePopup.GetInstance().SetMaxLen(1000);
                showed = true;
            }

            // When OpenGM is 1, any long hold opens the fixed-text popup, unless the touch check
            // already opened one in this frame.
            if (AppConfigList.Current.OpenGM == 1 && !showed)
            {
                ThreeLinePopup.GetInstance().Show("后台激活",
                "校验码",
                 string.Empty, "校验码", onJiHuo, "校验码");
                ThreeLinePopup.GetInstance().SetMaxLen(1000);
                showed = true;
            }
        }
    }

    /// <summary>
    /// Handles the popup's entered text, checked in this order: "whoami", text containing "sw@",
    /// text containing "g@", and then the exact Back value of the server list.
    /// </summary>
    void onJiHuo(string str)
    {
        ServerList currentServerList = SingletonEx<CommonCtr>.instance.Model.getServerList();

        if (str == ("whoami"))
        {
            // After one second a second popup opens, again with onJiHuo as its callback.
            delayCall(1f, ()=> {
                ThreeLinePopup.GetInstance().Show("whoami", "@examplestudio",
                    "@evdato", "copy right @2014~2025",
                    onJiHuo, BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20143)));
            });
        }
        else if (str.Contains("sw@"))
        {
            string trustKey = str;
            // The key is the piece after the first '@', so "sw@abc" gives "abc". It must be
            // non-empty and equal currentServerList.Back.
            string[] ts = trustKey.split('@');
            trustKey = ts[1];

            if (!string.IsNullOrEmpty(trustKey) && trustKey == currentServerList.Back)
            {
                // Sets "WanYongserverlist", clears the Config folder under the application path
                // and quits.
                PlayerPrefs.SetString("WanYongserverlist", "test");
                string strPath = GameConfig.getAppliactionPath + "/Config";
                AppUpdater.ClearFolder(strPath);

                Application.Quit();
            }
        }
        else if (str.Contains("g@"))
        {
            string trustKey = str;
            string[] ts = trustKey.split('@');
            trustKey = ts[1];
            if (!string.IsNullOrEmpty(trustKey) && trustKey == currentServerList.Back)
            {
                // Sets "WanYongGuide" to "1" and quits.
                PlayerPrefs.SetString("WanYongGuide", "1");
                Application.Quit();
            }
        }
        else if (str == currentServerList.Back)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(int.Parse(StrFixedLanguage.lang_20144)), Color.red, 2f, true);
            // Rebuilds GroupServer as the existing groups, then one empty group, then the
            // GroupMaintainServer groups.
            List<ServerGroupListEntry> list = new List<ServerGroupListEntry>();
            foreach (var item in currentServerList.GroupServer)
            {
                list.Add(item);
            }
            ServerGroupListEntry eee = new ServerGroupListEntry();
            eee.serverList = new List<ServerListEntry>();
            list.Add(eee);
            foreach (var item in currentServerList.GroupMaintainServer)
            {
                list.Add(item);
            }
            currentServerList.GroupServer = list.ToArray();
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void closeWindow()
    {
        // Closes this window through WindowManager by its name "LoginServerList".
        SingletonTemplate<WindowManager>.Singleton.close("LoginServerList");
    }
}
