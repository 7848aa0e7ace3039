/*
 * Drives the three-tab join-union screen: creating a union, searching for one and applying to it,
 * and answering invitations. OnLoadCompleted fills the labels from BeanFactory language and config
 * entries and wires the buttons and the tab callback. It also registers the view on JoinUnionCtr
 * so that server responses can call displayUnionList. The create tab tints unmet requirements red,
 * runs a cooldown countdown through TimeInfoMgr and checks its inputs before sending a create
 * request. The list and invite tabs rebuild their rows by cloning a hidden template cell, and the
 * invite list also refreshes on onUnionInviteMeNotice.
 */
using System;
using System.Collections.Generic;
                                                
using UnityEngine;
	
	
public class JoinUnionView : UIView<JoinUnionView>
{
public Transform ui_JoinUnionMainView;
public UnityEngine.UI.Text ui_TitleText;
public UnityEngine.UI.Text ui_CreatUnionTogTxt;
public UnityEngine.UI.Text ui_JoinUnionTogTxt;
public UnityEngine.UI.Text ui_InviteUnionTogTxt;
public UnityEngine.UI.Image ui_InviteUnionTogTip;
public UnityEngine.UI.Button ui_BackButton;
public ZUITable ui_TopTogPanel;
public Transform ui_TipPanel;
public UnityEngine.UI.Button ui_thirdPopView;
public UnityEngine.UI.Text ui_TiptitleText;
public UnityEngine.UI.Text ui_KouhaoTxt;
public UnityEngine.UI.Text ui_JionTip;
public Transform ui_TipCell;
public Transform ui_TipListView;
public Transform ui_TipListContent;
public Transform ui_bgImage;
public UnityEngine.UI.Button ui_CreattBtn;
public UnityEngine.UI.Text ui_CreattBtnTxt;
public UnityEngine.UI.Text ui_timerTip;
public UnityEngine.UI.Text ui_remainTimeTxt;
public UnityEngine.UI.Text ui_headTxt1;
public UnityEngine.UI.Text ui_unionNameTxt;
public UnityEngine.UI.Text ui_NameTipTxt;
public UnityEngine.UI.InputField ui_InputFieldUnionName;
public UnityEngine.UI.Text ui_headTxt2;
public UnityEngine.UI.Text ui_requireTxt1;
public UnityEngine.UI.Text ui_requireTxt2;
public UnityEngine.UI.Text ui_requireTxt3;
public UnityEngine.UI.Text ui_ui_requireTitle1;
public UnityEngine.UI.Text ui_ui_requireTitle2;
public UnityEngine.UI.Text ui_ui_requireTitle3;
public UnityEngine.UI.Text ui_headTxt3;
public UnityEngine.UI.Text ui_StarNameTxt;
public UnityEngine.UI.Text ui_StarTipTxt;
public UnityEngine.UI.Text ui_NOUniontTipText;
public UnityEngine.UI.InputField ui_InputFieldSearch;
public UnityEngine.UI.Text ui_PlaceholderEx;
public UnityEngine.UI.Button ui_SearchBtn;
public UnityEngine.UI.Text ui_SearchBtnTxt;
public Transform ui_ListPanel;
public UnityEngine.UI.Text ui_titleTxt1;
public UnityEngine.UI.Text ui_titleTxt2;
public UnityEngine.UI.Text ui_titleTxt3;
public UnityEngine.UI.Text ui_titleTxt4;
public UnityEngine.UI.Text ui_titleTxt5;
public Transform ui_UnionCell;
public UnityEngine.UI.Text ui_JoinBtnTxt;
public Transform ui_UnionListContent;
public UnityEngine.UI.Text ui_NOInviteText;
public Transform ui_InviteListPanel;
public UnityEngine.UI.Text ui_titleTxt31;
public UnityEngine.UI.Text ui_titleTxt32;
public UnityEngine.UI.Text ui_titleTxt33;
public UnityEngine.UI.Text ui_titleTxt34;
public UnityEngine.UI.Text ui_titleTxt35;
public Transform ui_InviteCell;
public UnityEngine.UI.Text ui_AgreeBtnTxt;
public UnityEngine.UI.Text ui_RejectBtnTxt;
public Transform ui_InviteListContent;
/// <summary>
/// Created at the end of OnLoadCompleted and used by onHidePanel to close the tip panel.
/// </summary>
PopUpViewComp comp;
/// <summary>
/// Seconds left in the create cooldown; displayCdTime sets it and CdCountdownCB takes one off on
/// each timer tick.
/// </summary>
int remainTime;
/// <summary>
/// Handle returned by TimeInfoMgr.AddTimer, kept so CdCountdownCB can stop the countdown; it stays
/// 0 when no timer was started.
/// </summary>
long timerId;

protected override void OnLoadCompleted()	//资源加载完成，初始化界面
	{
		base.OnLoadCompleted();
		
		AutoSetGoProperty(this);
		
// Registering the view on the controller lets resUnionList and closeViewAndOpenMian reach this
// instance.
SingletonEx<JoinUnionCtr>.instance.view = this;

RootObject.SetActive(true);
// Renders this canvas with the main UI camera owned by CommonCtr's view.
ui_JoinUnionMainView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

// The tip panel starts visible on each load and is hidden only through onHidePanel.
ui_TipPanel.gameObject.SetActive(true);
ui_TitleText.text = BeanFactory.getLanguageContent(10088);
ui_CreatUnionTogTxt.text = BeanFactory.getLanguageContent(20026);
ui_JoinUnionTogTxt.text = BeanFactory.getLanguageContent(20027);
ui_InviteUnionTogTxt.text = BeanFactory.getLanguageContent(20028);


ui_BackButton.onClick.AddListener(onCloseClick);
// The callback is registered before CurrentIndex is restored, and the starting tab comes from
// curToIdx, which openJoinUnionView sets.
ui_TopTogPanel.AddChangeIndexCallback(onTogIndexChangeCB);
ui_TopTogPanel.CurrentIndex = SingletonEx<JoinUnionCtr>.instance.Model.curToIdx;


//ui_TipPanel  

ui_thirdPopView.onClick.AddListener(onHidePanel);
ui_TiptitleText.text = BeanFactory.getLanguageContent(20029);
ui_KouhaoTxt.text = BeanFactory.getLanguageContent(20030);
ui_JionTip.text =BeanFactory.getLanguageContent(20031);
displayTipPanel();

//CreatUnionPanel
ui_headTxt1.text= BeanFactory.getLanguageContent(20032);

ui_unionNameTxt.text = BeanFactory.getLanguageContent(20033);
ui_NameTipTxt.text = BeanFactory.getLanguageContent(20034);
ui_headTxt2.text = BeanFactory.getLanguageContent(20035);

ui_ui_requireTitle1.text = BeanFactory.getLanguageContent(20036);
ui_ui_requireTitle2.text = BeanFactory.getLanguageContent(20037);
ui_ui_requireTitle3.text = BeanFactory.getLanguageContent(20038);
// Requirement 1 inserts the config 66 value into a language format string, while requirements 2
// and 3 show the raw config values 67 and 68.
ui_requireTxt1.text = string.Format(BeanFactory.getLanguageContent(20039),BeanFactory.getAnythingBean(66).value);
ui_requireTxt2.text = BeanFactory.getAnythingBean(67).value+string.Empty;
ui_requireTxt3.text = BeanFactory.getAnythingBean(68).value+ string.Empty;

ui_headTxt3.text = BeanFactory.getLanguageContent(20040);
ui_StarNameTxt.text = string.Empty;
ui_StarTipTxt.text = BeanFactory.getLanguageContent(20041);
ui_timerTip.text = BeanFactory.getLanguageContent(20042);
ui_CreattBtnTxt.text = BeanFactory.getLanguageContent(20026);

// Both input fields cap their length at config 184; the create field uses its own placeholder,
// while the search field writes its hint into ui_PlaceholderEx.
InputfieldComp inputfieldCom = new InputfieldComp();
inputfieldCom.DoStart(ui_InputFieldUnionName.gameObject);
inputfieldCom.limitLength = BeanFactory.getAnythingBean(184).value;
ui_InputFieldUnionName.placeholder.GetComponent<UnityEngine.UI.Text>().text = BeanFactory.getLanguageContent(20304);
// Runs after the requirement texts are set so it can recolor them.
displayData();
ui_CreattBtn.onClick.AddListener(onCreatClick);

// Starts the cooldown countdown only if a cooldown is still running.
displayCdTime();

//UnionListPanel
ui_NOUniontTipText.text = BeanFactory.getLanguageContent(20043);
ui_SearchBtnTxt.text = BeanFactory.getLanguageContent(20044);

InputfieldComp inputfieldCom1 = new InputfieldComp();
inputfieldCom1.DoStart(ui_InputFieldSearch.gameObject,ui_PlaceholderEx);
inputfieldCom1.limitLength = BeanFactory.getAnythingBean(184).value;
ui_PlaceholderEx.text = BeanFactory.getLanguageContent(20304);
ui_SearchBtn.onClick.AddListener(onApplyUnionWithName);



ui_titleTxt1.text = BeanFactory.getLanguageContent(20045);
ui_titleTxt2.text = BeanFactory.getLanguageContent(20046);
ui_titleTxt3.text = BeanFactory.getLanguageContent(20047);
ui_titleTxt4.text = BeanFactory.getLanguageContent(20048);
ui_titleTxt5.text = BeanFactory.getLanguageContent(20049);
ui_JoinBtnTxt.text = BeanFactory.getLanguageContent(20050);
// The union list stays hidden behind the no-union text until a ResUnionList arrives and
// displayUnionList runs.
ui_ListPanel.gameObject.SetActive(false);
ui_NOUniontTipText.gameObject.SetActive(true);

//InviteListPanel
ui_NOInviteText.text = BeanFactory.getLanguageContent(20051);
ui_titleTxt31.text = BeanFactory.getLanguageContent(20045);
ui_titleTxt32.text = BeanFactory.getLanguageContent(20016);
ui_titleTxt33.text = BeanFactory.getLanguageContent(20046);
ui_titleTxt34.text = BeanFactory.getLanguageContent(10053);
ui_titleTxt35.text = BeanFactory.getLanguageContent(20048);
ui_AgreeBtnTxt.text = BeanFactory.getLanguageContent(20027);
ui_RejectBtnTxt.text = BeanFactory.getLanguageContent(20052);
ui_InviteListPanel.gameObject.SetActive(false);
ui_NOInviteText.gameObject.SetActive(true);
// The invite list is built at once from DataMgr, whereas the union list waits for a server reply.
displayInviteUnionList();

comp = new PopUpViewComp ();
comp.DoStart (ui_bgImage.gameObject);
	}
protected override void AddListener()
	{
		base.AddListener();
// Invitation notices rebuild the invite tab live; the event arrives in the optional evt parameter,
// which is ignored.
GlobalED.addListener(EventId.onUnionInviteMeNotice, displayInviteUnionList);

	}
protected override void OnDestroy()
	{
		base.OnDestroy();

    // Removes the listener that AddListener registered, so a destroyed view no longer receives
    // invite notices.
    GlobalED.removeListener(EventId.onUnionInviteMeNotice,displayInviteUnionList);
	}



/// <summary>
/// Colors a requirement red when the player falls short: decree_limit against config 67, Coin
/// against config 68, and getBuildLev(main city, 600) against config 66. The method only ever turns
/// texts red and never sets them back. It also shows the main city's star name when a star
/// description bean exists.
/// </summary>
public void displayData()
{
    if(SingletonEx<DataMgr>.instance.user.decree_limit.value < BeanFactory.getAnythingBean(67).value)
    {
        ui_requireTxt2.color = new Color(1, 0.275f, 0.275f);
    }

    if(SingletonEx<DataMgr>.instance.user.Coin < BeanFactory.getAnythingBean(68).value)
    {
        ui_requireTxt3.color = new Color(1, 0.275f, 0.275f);
    }

    Message.City city = SingletonEx<DataMgr>.instance.getMainCity();
    if(SingletonEx<DataMgr>.instance.getBuildLev(city.uId,600)< BeanFactory.getAnythingBean(66).value)
    {
        ui_requireTxt1.color = new Color(1, 0.275f, 0.275f);
    }

    Data.Beans.t_starDesBean starDesBean = BeanFactory.getStarDesBean(city.starId);
    if (starDesBean != null)
    {
        ui_StarNameTxt.text = starDesBean.name;
    }
}

public void displayTipPanel()
{
    // DestroyImmediate removes the child at once, so the i-- followed by i++ keeps i at 0. The
    // loop therefore keeps deleting the first child until childCount reaches 0.
    for (int i = 0; i < ui_TipListContent.childCount; i++)
    {
        GameObject.DestroyImmediate(ui_TipListContent.GetChild(i).gameObject);
        i--;
    }

    // A missing or empty language entry leaves the array empty and creates no cells; otherwise the
    // entries are split on '+', so "A+B" gives two cells.
    string[] tips = new string[] { };
    string tipStr = BeanFactory.getLanguageContent(19801001);
    if (string.IsNullOrEmpty(tipStr) == false)
    {
        tips = tipStr.split('+');
    }

    foreach (string tip in tips)
    {
        GameObject cell = GameObject.Instantiate(ui_TipCell.gameObject);
        cell.SetActive(true);
        cell.transform.SetParent(ui_TipListContent);
        cell.transform.localScale = Vector3.one;
        cell.transform.localPosition = Vector3.zero;
        TipCellComponet com = new TipCellComponet();
        com.DoStart(cell,tip);
    }

    // The template is hidden after cloning; the clones were activated one by one, so hiding the
    // template does not affect them.
    ui_TipCell.gameObject.SetActive(false);
}


/// <summary>
/// Turns myUnion.cdRemainTime into seconds left through ToolsEx.getRemainTime. When the result is
/// positive it shows the countdown label and starts a TimeInfoMgr timer with a 1f interval that
/// calls CdCountdownCB; otherwise it hides the label.
/// </summary>
public void displayCdTime()
    {
        long time = ToolsEx.getRemainTime(SingletonEx<DataMgr>.instance.user.myUnion.cdRemainTime);
        remainTime = (int)time;
        if(remainTime > 0)
        {
            
            ui_timerTip.gameObject.SetActive(true);
            ui_remainTimeTxt.text = ToolsEx.CoverttoCountdown(remainTime);
            timerId = Singleton<TimeInfoMgr>.instance.AddTimer(1f, CdCountdownCB, remainTime, string.Empty);
        }
        else
        {
            ui_timerTip.gameObject.SetActive(false);

        }
        
    }
    /// <summary>
    /// Recomputes from the stored cooldown instead of the local remainTime, so onCreatClick checks
    /// against the user data.
    /// </summary>
    public bool isNowInCDTime()
    {
        long time = ToolsEx.getRemainTime(SingletonEx<DataMgr>.instance.user.myUnion.cdRemainTime);
        return time > 0;
    }

    /// <summary>
    /// Each tick takes one off remainTime. Starting from 3, the first two ticks show 2 and 1, and
    /// the third reaches 0, hides the label and stops the timer. The null checks rely on Unity's
    /// overloaded ==, so ticks after the view is destroyed skip the destroyed components.
    /// </summary>
    public void CdCountdownCB()
    {
        remainTime--;
        if(remainTime <= 0)
        {
            if(ui_timerTip != null)
            {
                ui_timerTip.gameObject.SetActive(false);
            }

            if(timerId > 0)
            {
                Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            }
        }
        else
        {
            if (ui_remainTimeTxt != null)
            {
                ui_remainTimeTxt.text = ToolsEx.CoverttoCountdown(remainTime);
            }
        }
    }



/// <summary>
/// Rebuilds the union rows from the controller's cached unionList with the same delete-first-child
/// loop. A null or empty list shows the no-union text and logs an error instead.
/// </summary>
public void displayUnionList()
{
    for (int i = 0; i < ui_UnionListContent.childCount; i++)
    {
        GameObject.DestroyImmediate(ui_UnionListContent.GetChild(i).gameObject);
        i--;
    }

    if(SingletonEx<JoinUnionCtr>.instance.Model.unionList == null || SingletonEx<JoinUnionCtr>.instance.Model.unionList.Count == 0)
    {
        ui_ListPanel.gameObject.SetActive(false);
        ui_NOUniontTipText.gameObject.SetActive(true);
        Debug.LogError("没有联盟列表数据");
        return;
    }
    else
    {
        ui_ListPanel.gameObject.SetActive(true);
        ui_NOUniontTipText.gameObject.SetActive(false);
    }

    foreach (Message.UnionItemInfo info in SingletonEx<JoinUnionCtr>.instance.Model.unionList)
    {
        GameObject cell = GameObject.Instantiate(ui_UnionCell.gameObject);
        cell.SetActive(true);
        cell.transform.SetParent(ui_UnionListContent);
        cell.transform.localScale = Vector3.one;
        cell.transform.localPosition = Vector3.zero;
        UnionCellComponet com = new UnionCellComponet();
        com.DoStart(cell, info);
    }

    ui_UnionCell.gameObject.SetActive(false);
}

/// <summary>
/// Rebuilds the invitation rows from DataMgr's invite list and turns on ui_InviteUnionTogTip only
/// when at least one invite exists. The optional evt parameter lets the same method serve as the
/// event handler and as a direct call.
/// </summary>
public void displayInviteUnionList(BaseEvent evt = null)
{
    for (int i = 0; i < ui_InviteListContent.childCount; i++)
    {
        GameObject.DestroyImmediate(ui_InviteListContent.GetChild(i).gameObject);
        i--;
    }

    List<Message.InviteUnionItemInfo> list = SingletonEx<DataMgr>.instance.getUnionInfoInviteMeList();
    if (list.Count == 0)
    {
        Debug.LogError("没有邀请我的联盟列表数据");
        ui_InviteListPanel.gameObject.SetActive(false);
        ui_NOInviteText.gameObject.SetActive(true);
        ui_InviteUnionTogTip.gameObject.SetActive(false);
        return;
    }
    else
    {
        ui_InviteListPanel.gameObject.SetActive(true);
        ui_NOInviteText.gameObject.SetActive(false);
        ui_InviteUnionTogTip.gameObject.SetActive(true);
    }

    foreach (Message.InviteUnionItemInfo info in list)
    {
        GameObject cell = GameObject.Instantiate(ui_InviteCell.gameObject);
        cell.SetActive(true);
        cell.transform.SetParent(ui_InviteListContent);
        cell.transform.localScale = Vector3.one;
        cell.transform.localPosition = Vector3.zero;
        InviteUnionCellComponent com = new InviteUnionCellComponent();
        com.DoStart(cell,info);
    }

    ui_InviteCell.gameObject.SetActive(false);
}



/// <summary>
/// Replacing the model drops the cached unionList, so the next open requests the list again, and it
/// resets curToIdx to 0 before the scene is popped.
/// </summary>
public void onCloseClick()
{
    SingletonEx<JoinUnionCtr>.instance.Model = new JoinUnionModel();
    Singleton<SceneManagerEx>.instance.PopScene();
}




/// <summary>
/// Closes the tip panel through PopUpViewComp, which then calls popUpViewClose to deactivate it.
/// </summary>
public void onHidePanel()
{
   
    comp.onCloseCurScene(popUpViewClose);
}

void popUpViewClose()
{
    ui_TipPanel.gameObject.SetActive (false);

}

/// <summary>
/// Only index 1 does any work here: it asks the controller for the union list, which sends a
/// request only when nothing is cached. Tabs 0 and 2 are filled during load.
/// </summary>
public void onTogIndexChangeCB(int index)
{
    if(index == 0)
    {

    }
    else if(index == 1)
    {
        SingletonEx<JoinUnionCtr>.instance.reqUnionList();
    }
    else if(index == 2)
    {
    }

}

/// <summary>
/// Checks run in order and stop at the first failure, each with its own notice. The order is: blank
/// or whitespace-only name, active cooldown, decree_limit below config 67, Coin below config 68,
/// building level below config 66, and already in a union. Only after all of them pass is the
/// trimmed name sent, with closeViewAndOpenMian as the success callback.
/// </summary>
public void onCreatClick()
{
    string unionName = ui_InputFieldUnionName.text;
    if(string.IsNullOrEmpty(unionName) || unionName.Trim() == string.Empty)
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20053), 2, true);
        return;
    }
    if(isNowInCDTime())
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20054), 2, true);
        return;
    }
    if (SingletonEx<DataMgr>.instance.user.decree_limit.value < BeanFactory.getAnythingBean(67).value)
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20055), 2, true);
        return;
    }
    if (SingletonEx<DataMgr>.instance.user.Coin < BeanFactory.getAnythingBean(68).value)
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20056), 2, true);
        return;
    }

    Message.City city = SingletonEx<DataMgr>.instance.getMainCity();
    if (SingletonEx<DataMgr>.instance.getBuildLev(city.uId, 600) < BeanFactory.getAnythingBean(66).value)
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20057), 2, true);
        return;
    }
    if(SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0)
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20019), 2, true);
        return;
    }

    SingletonEx<JoinUnionCtr>.instance.reqCreatUnion(ui_InputFieldUnionName.text.Trim(), SingletonEx<JoinUnionCtr>.instance.closeViewAndOpenMian);
}

/// <summary>
/// A player who is already in a union gets a single-button popup instead. Otherwise the search text
/// goes to reqApplyIntoUnion with unionId 0, so only the name identifies the union. Only an exactly
/// empty field is rejected, with notice 1044, and the text is sent untrimmed.
/// </summary>
public void onApplyUnionWithName()
{
    if(SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0)
    {
           SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(20019), PopupType.SingleBtn);
           return;
    }

    if (ui_InputFieldSearch.text != string.Empty)
    {
        SingletonEx<JoinUnionCtr>.instance.reqApplyIntoUnion(0, ui_InputFieldSearch.text);
    }
    else
    {
        SingletonEx<CommonCtr>.instance.view.AddNotify(1044, 2, true);
    }
}




}
