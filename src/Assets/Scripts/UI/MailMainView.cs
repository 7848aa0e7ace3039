/*
 * Drives the mail screen: a tab bar picks a mail type, a paged list shows mail cells of that type,
 * and a detail panel shows the selected mail. On load it registers with MailMainCtr, fills static
 * texts, wires buttons and sets the tab from the model. Switching tabs rebuilds the list ten mails
 * at a time, adds ten more when a drag ends at scrollbar value 0, then selects the first mail.
 * Cell clicks return through MailMainCtr into mailcellClick, which highlights the cell and redraws
 * the details; mailcellComDic maps each uid to its cell.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class MailMainView : UIView<MailMainView>
{
    public  Transform ui_MailMainView;
    public  Text ui_TitleText;
    public  Button ui_BackButton;
    public  ZUITable ui_TopTagPanel;
    public  Text ui_ReceiveTagTxt;
    public  Text ui_GroupTagTxt;
    public  Text ui_SysTagTxt;
    public  Text ui_SendTagTxt;
    public  Button ui_SendMailBtn;
    public  Text ui_SendMailBtnTxt;
    public  Text ui_NOMailText;
    public  Transform ui_MailPanel;
    public  Transform ui_MailCell;
    public  Transform ui_MailListView;
    public  Transform ui_MailListContent;
    public  Scrollbar ui_Scrollbar;
    public  Transform ui_DetailPanel;
    public  Text ui_TopicTxt;
    public  Text ui_NameTitle;
    public  Text ui_NameTXt;
    public  Text ui_TimeTitle;
    public  Text ui_TimeTxt;
    public  ZUIScrollText ui_MailContent;
    public  Text ui_ContentTxt;
    public  Button ui_ReplyBtn;
    public  Text ui_ReplyBtnTxt;
    public  Transform ui_FuJianObj;
    public  Text ui_FujianTitle;
    public  Transform ui_FujianCell;
    public  Transform ui_FujianListContent;
    public  Button ui_GetAwardBtn;
    public  Text ui_GetAwardBtnTxt;
    // 载入完成
    protected override void OnLoadCompleted() 
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty (this);
        // MailMainCtr forwards events only while this field is set and RootObject exists, so
        // registering here enables refreshes and new-mail updates.
        SingletonEx<MailMainCtr>.instance.view = this;
        
        RootObject.SetActive(true);
        (ui_MailMainView.gameObject.GetComponent<Canvas>()).worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        // Created here so mailcellClick and addNewMailToList never see a null dictionary before
        // the first tab switch.
        mailcellComDic = new Dictionary<long, MailCellComponet>();
        // 0 marks that no mail is selected.
        selectMailId = 0L;
        // ===========================================静态界面赋值
        ui_TitleText.text = BeanFactory.getLanguageContent(20180);
        ui_BackButton.onClick.AddListener(onCloseClick);
        ui_TopTagPanel.AddChangeIndexCallback(togIndexChanged);
        ui_ReceiveTagTxt.text = BeanFactory.getLanguageContent(20181);
        ui_GroupTagTxt.text = BeanFactory.getLanguageContent(20182);
        ui_SysTagTxt.text = BeanFactory.getLanguageContent(20170);
        ui_SendTagTxt.text = BeanFactory.getLanguageContent(20183);
        ui_SendMailBtn.onClick.AddListener(writeMainClick);
        ui_SendMailBtnTxt.text = BeanFactory.getLanguageContent(20173);

        ui_NOMailText.text = BeanFactory.getLanguageContent(20184);
        ui_TimeTitle.text = BeanFactory.getLanguageContent(10054);
        ui_ReplyBtnTxt.text = BeanFactory.getLanguageContent(20185);

        // The name and content texts get a Button added on demand; displayMailDetail enables each
        // one only when clicking it has a target.
        ui_NameTXt.gameObject.getOrAddComponent<Button>().onClick.AddListener(userNameClick);

        ui_ReplyBtn.onClick.AddListener(replyMainClick);
        ui_ContentTxt.gameObject.getOrAddComponent<Button>().onClick.AddListener(onPointTxtClick);

        ui_FujianTitle.text = BeanFactory.getLanguageContent(20186);
        ui_GetAwardBtn.onClick.AddListener(getBtnClick);
        ui_GetAwardBtnTxt.text = BeanFactory.getLanguageContent(20187);
        // ===========================================静态界面赋值

        ui_MailCell.gameObject.SetActive(false);
        ui_FujianCell.gameObject.SetActive(false);
        // The tab index is the numeric mail type minus one, the inverse of togIndexChanged's index
        // + 1. It is set after the change callback is registered and the cell templates are
        // hidden.
        ui_TopTagPanel.CurrentIndex = (int)SingletonEx<MailMainCtr>.instance.Model._type - 1;

        // Only the end of a drag is hooked, and it drives loading of the next page of mails.
        ui_MailListView.gameObject.getOrAddComponent<OnDragHnadleComp>().endDragHandle = OnDragEndCb;
    }

    long selectMailId; // 选中的邮件
    Dictionary<long, MailCellComponet> mailcellComDic; // 邮件cell 组件容器

    /// <summary>
    /// Holds the map point found in the shown mail's content, or null; onPointTxtClick and
    /// moveToPos read it.
    /// </summary>
    Message.Point point;
    public void onCloseClick()
    {
        // Resetting the model sets the type back to receive before the scene is popped.
        SingletonEx<MailMainCtr>.instance.Model = new MailMainModel();
		Singleton<SceneManagerEx>.instance.PopScene();
    }

    private void togIndexChanged(int index)
    {
        // Index 0 maps to type value 1, index 1 maps to 2, and so on.
        SingletonEx<MailMainCtr>.instance.Model._type = (Message.EnumMailType)(index + 1);
        // The list must be rebuilt before setDefaultSelect, which needs the new cells in
        // mailcellComDic.
        displaymailListContent();
        setDefaultSelect();
    }

    void setDefaultSelect()
    {
        selectMailId = 0L;
        var listInfo = SingletonEx<DataMgr>.instance.getMailListByType(SingletonEx<MailMainCtr>.instance.Model._type);
        // The first mail of the type is selected only if it has a cell; with no mail, the
        // selection stays 0.
        if(listInfo.Count > 0 && mailcellComDic.ContainsKey(listInfo[0].uId))
        {
            mailcellComDic[listInfo[0].uId].clicked();
        }
    }
    private void displaymailListContent()
    {
        for (int i = 0; i < ui_MailListContent.childCount; i++)
        {
            // DestroyImmediate removes the child at once, so i-- keeps the index at 0 until
            // childCount reaches 0.
            GameObject.DestroyImmediate(ui_MailListContent.GetChild(i).gameObject);
            i--;
        }
        // tempMailList is the pending queue that getSomeMailInfo drains one page at a time.
        tempMailList = SingletonEx<DataMgr>.instance.getMailListByType(SingletonEx<MailMainCtr>.instance.Model._type);
        // A new dictionary drops the entries for the cells just destroyed.
        mailcellComDic = new Dictionary<long, MailCellComponet>();
        if(tempMailList.Count == 0)
        {
            ui_NOMailText.gameObject.SetActive(true);
            ui_MailPanel.gameObject.SetActive(false);
        }
        else
        {
            ui_NOMailText.gameObject.SetActive(false);
            ui_MailPanel.gameObject.SetActive(true);
            displaySomeMailList();
        }
    }
    List<Message.MailInfo> tempMailList;
    void OnDragEndCb()
    {
        // A scrollbar value of 0 is taken as the end of the list, so another page is appended.
        // Once the queue is empty, the call adds nothing.
        if(ui_Scrollbar.value == 0)
        {
            Debug.LogError("拖到底部了");
            displaySomeMailList();
        }
    }
    public void displaySomeMailList()
    {
        var list = getSomeMailInfo(tempMailList);
        displayMailList(list);
    }
   
    private void displayMailList(List<Message.MailInfo> list)
    {
        foreach (var item in list)
        {
            var go = GameObject.Instantiate(ui_MailCell.gameObject) as GameObject;
            go.SetActive(true);
            // Cells are appended in list order; scale and position are reset after parenting.
            go.transform.SetParent(ui_MailListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            MailCellComponet comp = new MailCellComponet();
            comp.DoStart(go);
            comp.display(item);
            // Uses indexer assignment, so a repeated uid replaces the earlier entry instead of
            // throwing.
            mailcellComDic[item.uId] = comp;
        }
    }

    private List<Message.MailInfo> getSomeMailInfo(List<Message.MailInfo> listAll)
    {
        List<Message.MailInfo> list = new List<Message.MailInfo>();
        // Takes up to 10 items from the front of listAll and removes them, so each call returns
        // the next page. For example, 23 pending mails give pages of 10, 10 and 3, and then empty
        // lists.
        for (int i = 0; i < 10; i++)
        {
            if (listAll.Count > 0)
            {
                list.Add(listAll[0]);
                listAll.RemoveAt(0);
            }
            else
            {
                break;
            }
        }
        return list;
    }
    private void displayMailDetail()
    {
        Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(selectMailId);
        if(info == null)
        {
            ui_DetailPanel.gameObject.SetActive(false);
            return;
        }
        else
        {
            ui_DetailPanel.gameObject.SetActive(true);
        }
        ui_TopicTxt.text = SingletonEx<MailMainCtr>.instance.getTopicstr(info);
        // The name button starts disabled and is re-enabled only in the final branch, for types
        // other than send, group and system.
        ui_NameTXt.gameObject.getOrAddComponent<Button>().enabled = false;
        if (info.type == Message.EnumMailType.send)
        {
            ui_NameTitle.text = BeanFactory.getLanguageContent(20168);
            // An empty CName falls back to a language string.
            ui_NameTXt.text = info.CName == string.Empty ? BeanFactory.getLanguageContent(20167) : info.CName;
        }
        else if(info.type == Message.EnumMailType.group)
        {
            ui_NameTitle.text = BeanFactory.getLanguageContent(20169);
            ui_NameTXt.text = info.SName;
        } 
        else if(info.type == Message.EnumMailType.system)
        {
            ui_NameTitle.text = BeanFactory.getLanguageContent(20169);
            ui_NameTXt.text = BeanFactory.getLanguageContent(20170);
        }
        else
        {
            ui_NameTXt.gameObject.getOrAddComponent<Button>().enabled = true;
            ui_NameTitle.text = BeanFactory.getLanguageContent(20169);
            ui_NameTXt.text = info.SName;
        }

        ui_TimeTxt.text = ToolsEx.coverttoDatetimeStr(info.mailTime.ToString());

        // Reply is offered only for receive mail.
        ui_ReplyBtn.gameObject.SetActive(info.type == Message.EnumMailType.receive);
        // The content area is 290 high when there are no attachments. It shrinks to 162 when the
        // attachment block is shown, and its width is kept.
        if (info.items.Count == 0)
        {
            float width = ui_MailContent.GetComponent<RectTransform>().rect.width;
            ui_MailContent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 290);
            ui_FuJianObj.gameObject.SetActive(false);
        }
        else
        {
            float width = ui_MailContent.GetComponent<RectTransform>().rect.width;
            ui_MailContent.GetComponent<RectTransform>().sizeDelta = new Vector2(width, 162);
            ui_FuJianObj.gameObject.SetActive(true);
            // The claim button is disabled and grayed once the attachments have been claimed.
            ui_GetAwardBtn.enabled = !info.isGet;
            ui_GetAwardBtn.gameObject.setToGray(info.isGet);
            displayFUjian(info);
        }
        ui_MailContent.SetText(SingletonEx<MailMainCtr>.instance.getContentStr(info, false));
        // The point is read after SetText, from the text just set; the content button is enabled
        // only when a point was found.
        point = ToolsEx.getPointInText(ui_ContentTxt);
        ui_ContentTxt.gameObject.getOrAddComponent<Button>().enabled = (point != null);
    }

    private void displayFUjian(Message.MailInfo info)
    {
        // Uses the same clearing loop as the mail list, so the previous attachment cells are
        // removed before new ones are built.
        for (int i = 0; i < ui_FujianListContent.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_FujianListContent.GetChild(i).gameObject);
            i--;
        }
        foreach (var item in info.items)
        {
            var go = GameObject.Instantiate(ui_FujianCell.gameObject) as GameObject;
            go.SetActive(true);
            go.transform.SetParent(ui_FujianListContent);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            FujianCellComponet comp = new FujianCellComponet();
            comp.DoStart(go,item);
        }
    }
    public void mailcellClick(long mailId)
    {
        // Every cell gets the new id, so only the matching one shows as selected; that cell also
        // requests a view if its mail is unread.
        if(mailcellComDic.Count > 0)
        {
            MailCellComponet comp;
            using (var em = mailcellComDic.Values.GetEnumerator())
            {
                while (em.MoveNext())
                {
                    comp = em.Current;
                    comp.setSelected(mailId);
                }
            }
        }

        selectMailId = mailId;
        displayMailDetail();
    }

    public void reFreshSelectData()
    {
        MailCellComponet comp = null;
        Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(selectMailId);
        // Only the selected mail is redrawn, and only if it still exists and has a cell in the
        // current list.
        if(info != null && mailcellComDic.TryGetValue(selectMailId,out comp))
        {
            comp.display(info);
            displayMailDetail();
        }
    }
    public void addNewMailToList(Message.MailInfo info)
    {
        // With no cells yet, the list is rebuilt through togIndexChanged when the tab matches the
        // model type; the rebuild reloads the mail list for that type from DataMgr.
        if(mailcellComDic.Count == 0)
        {
            if (ui_TopTagPanel.CurrentIndex == (int)SingletonEx<MailMainCtr>.instance.Model._type - 1)
            {
                togIndexChanged(ui_TopTagPanel.CurrentIndex);
            }
            else
            {
                Debug.LogError("理论上应该不存在这种情况");
            }
            return;
        }
        // A uid that is already listed only refreshes its existing cell.
        if(mailcellComDic.ContainsKey(info.uId))
        {
            mailcellComDic[info.uId].display(info);
            return;
        }
        var go = GameObject.Instantiate(ui_MailCell.gameObject) as GameObject;
        go.SetActive(true);
        go.transform.SetParent(ui_MailListContent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // New mail is placed at the top of the list and is not added to tempMailList, so paging is
        // unaffected.
        go.transform.SetSiblingIndex(0);
        MailCellComponet comp = new MailCellComponet();
        comp.DoStart(go);
        comp.display(info);
        mailcellComDic[info.uId] = comp;
    }

    public void userNameClick()
    {
        Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(selectMailId);
        // A userId of 0 is treated as no user, so nothing opens.
        if(info != null && info.userId != 0)
        {
            SingletonEx<PowerDetailCtr>.instance.openPowerDetailView(info.userId, PowerDetailModel.OpenType.inWorld);
        }
    }

    public void getBtnClick()
    {
        Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(selectMailId);
        // Claiming is offered only for unclaimed mail with attachments; AwardTipsComp decides and
        // calls reqgetMailFujian with the result.
        if (info != null && !info.isGet && info.items.Count > 0)
        {
            AwardTipsComp.canGetProps(info.items, reqgetMailFujian);
        }
    }
    public void reqgetMailFujian(bool iscan)
    {
        if(iscan)
        {
            // Sends the request for whatever mail is selected when the callback runs.
            SingletonEx<MailMainCtr>.instance.reqMailGetAward(selectMailId);
        }
    }
    public void writeMainClick()
    {
        SingletonEx<SendMailCtr>.instance.openWriteMailView(string.Empty);
    }
    public void replyMainClick()
    {
        Message.MailInfo info = SingletonEx<DataMgr>.instance.getMailById(selectMailId);
        // A reply prefills the sender name, or nothing when no selected mail is found.
        if (info == null)
            SingletonEx<SendMailCtr>.instance.openWriteMailView(string.Empty);
        else
            SingletonEx<SendMailCtr>.instance.openWriteMailView(info.SName);
    }
    void onPointTxtClick()
    {
        if(point != null)
        {
            // Shows a single-button popup with the coordinates; its callback is moveToPos.
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001),
                string.Format(BeanFactory.getLanguageContent(10085), (point.x + string.Empty), (point.y + string.Empty)),
                PopupType.SingleBtn, null, moveToPos);
        }
    }

    void moveToPos()
    {
        // The screen is closed first. point is a field of this view and onCloseClick does not
        // clear it, so it is still read afterwards.
        SingletonEx<MailMainCtr>.instance.closeView();
        if(point == null)
        {
            return;
        }
        Vector2 p = new Vector2(point.x, point.y);
        RegionMapManager.instance.toPositionToCoordinateAndShowTileMenu(p);
    }

}
