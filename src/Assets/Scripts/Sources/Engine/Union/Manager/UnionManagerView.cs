/*
 * Builds the union management screen from four tabs (applications, invitations, quitting,
 * disbanding), each shown only when the player has the matching union right. Application rows are
 * rebuilt from DataMgr on load and whenever an apply notice event fires. Invite rows are rebuilt
 * from UnionManagerCtr's model after the invite tab asks the controller for candidates. Quit and
 * disband pass through a two-button confirmation before JoinUnionCtr sends the request, and losing
 * the union closes this view and the union main view. Closing resets the controller's model and
 * pops the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Data;
public class UnionManagerView : UIView<UnionManagerView>
{
	public Transform ui_UnionManagerView;
	public Text ui_TitleText;
	public Button ui_BackButton;

	public ZUITable ui_TopTagPanel;
	public Text ui_ApplyTagText;
	public Text ui_InviteTagText;
	public Text ui_QuitTagText;
	public Text ui_BreakTagText;

	public Transform ui_ApplyTag;
	public Transform ui_InviteTag;
	public Transform ui_QuitTag;
	public Transform ui_BreakTag;

	public Text ui_NOApplyText;
	public Transform ui_ApplyListPanel;
	public Text ui_titleTxt11;
	public Text ui_titleTxt12;
	public Text ui_titleTxt13;
	public Text ui_titleTxt14;
	public Transform ui_ApplyCell;
	public Text ui_AgreeBtnTxt;
	public Text ui_RejectBtnTxt;
	public Transform ui_ApplyListContent;

	public InputField ui_InputFieldSearch;
	public Text ui_Placeholder;
	public Button ui_SearchBtn;
	public Text ui_SearchBtnTxt;
	public Text ui_NOInviteText;
	public Transform ui_InviteListPanel;
	public Text ui_titleTxt21;
	public Text ui_titleTxt22;
	public Text ui_titleTxt23;
	public Text ui_titleTxt24;
	public Transform ui_InviteCell;
	public Text ui_InviteBtnTxt;
	public Transform ui_InviteListContent;

	public Text ui_QuitTipHeadTxt;
	public Text ui_quitTipContent;
	public Button ui_QuitBtn;
	public Text ui_quitBtnTxt;

	public Text ui_BreakTipHeadTxt;
	public Text ui_BreakTipContent;
	public Button ui_BreakBtn;
	public Text ui_BreakBtnTxt;

	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty(this);
		// Registers with the controller so its replies can redraw this view.
		SingletonEx<UnionManagerCtr>.instance.view = this;
		RootObject.SetActive (true);
		ui_UnionManagerView.gameObject.getComponent<Canvas> ().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
		ui_TitleText.text = BeanFactory.getLanguageContent (20077);
		ui_BackButton.onClick.AddListener (onCloseClick);

		ui_TopTagPanel.AddChangeIndexCallback (onTagIndexChangeCb);
		setTogWithRight ();

		ui_ApplyTagText.text = BeanFactory.getLanguageContent (20078);
		ui_InviteTagText.text = BeanFactory.getLanguageContent (20079);
		ui_QuitTagText.text = BeanFactory.getLanguageContent (20080);
		ui_BreakTagText.text = BeanFactory.getLanguageContent (20081);

		ui_Placeholder.text = BeanFactory.getLanguageContent (10368);
		ui_NOApplyText.text = BeanFactory.getLanguageContent (20082);
		ui_titleTxt11.text = BeanFactory.getLanguageContent (20083);
		ui_titleTxt12.text = BeanFactory.getLanguageContent (10053);
		ui_titleTxt13.text = BeanFactory.getLanguageContent (20048);
		ui_titleTxt14.text = BeanFactory.getLanguageContent (20049);
		ui_AgreeBtnTxt.text = BeanFactory.getLanguageContent (20084);
		ui_RejectBtnTxt.text = BeanFactory.getLanguageContent (20052);
		ui_ApplyListPanel.gameObject.SetActive (false);
		ui_NOApplyText.gameObject.SetActive (true);
		// The apply list starts in its empty state; displayApplyList then shows rows if DataMgr
		// holds applications.
		displayApplyList ();

		ui_NOInviteText.text = BeanFactory.getLanguageContent (19801089);
		ui_titleTxt21.text = BeanFactory.getLanguageContent (20083);
		ui_titleTxt22.text = BeanFactory.getLanguageContent (10053);
		ui_titleTxt23.text = BeanFactory.getLanguageContent (20048);
		ui_titleTxt24.text = BeanFactory.getLanguageContent (20049);
		ui_InviteBtnTxt.text = BeanFactory.getLanguageContent (20028);
		ui_SearchBtnTxt.text = BeanFactory.getLanguageContent (20085);

		// The invite list stays empty until the invite tab is selected and the candidate reply
		// arrives.
		ui_InviteListPanel.gameObject.SetActive (false);
		ui_NOInviteText.gameObject.SetActive (true);
		ui_SearchBtn.onClick.AddListener(OnInviteWithNameClick);

		ui_QuitTipHeadTxt.text = BeanFactory.getLanguageContent (30017);
		ui_quitTipContent.text = BeanFactory.getLanguageContent (19801003);
		ui_quitBtnTxt.text = BeanFactory.getLanguageContent (20080);
		ui_QuitBtn.onClick.AddListener (onQuitUnionClick);

		ui_BreakTipHeadTxt.text = BeanFactory.getLanguageContent (30017);
		ui_BreakTipContent.text = BeanFactory.getLanguageContent (19801002);
		ui_BreakBtnTxt.text = BeanFactory.getLanguageContent (20081);
		ui_BreakBtn.onClick.AddListener (onBreakUnionClick);

		// The search field's length is capped by a configured value.
		InputfieldComp comp = new InputfieldComp ();
		comp.DoStart(ui_InputFieldSearch.gameObject, ui_Placeholder);
		comp.limitLength = BeanFactory.getAnythingBean (189).value;
	}

	protected override void AddListener ()
	{
		base.AddListener ();
		// Paired with the removal in OnDestroy, so a destroyed view is not redrawn by later apply
		// notices.
		GlobalED.addListener (EventId.onUserApplyUniomNotice, displayApplyList);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy ();
		GlobalED.removeListener (EventId.onUserApplyUniomNotice, displayApplyList);
	}
	/// <summary>
	/// Shows each tab only with its right and selects the first one shown; tab indices are 0 apply,
	/// 1 invite, 2 quit and 3 disband. Example: with no apply right but the invite right, menuList
	/// starts with 1, so the invite tab opens first. With no rights the index falls back to 0.
	/// </summary>
	private void setTogWithRight()
	{
		List<int> menuList = new List<int> ();
		if (ToolsEx.hasUnionRight (ToolsEx.UnionRightType.memberApply))
		{
			ui_ApplyTag.gameObject.SetActive (true);
            menuList.Add(0);
		}
		else
		{
			ui_ApplyTag.gameObject.SetActive (false);
		}
		if (ToolsEx.hasUnionRight (ToolsEx.UnionRightType.inviteMember))
		{
			ui_InviteTag.gameObject.SetActive (true);
            menuList.Add(1);
		}
		else
		{
			ui_InviteTag.gameObject.SetActive (false);
		}

		if (ToolsEx.hasUnionRight (ToolsEx.UnionRightType.quitUnion))
		{
			ui_QuitTag.gameObject.SetActive (true);
            menuList.Add(2);
		}
		else
		{
			ui_QuitTag.gameObject.SetActive (false);
		}

		if (ToolsEx.hasUnionRight (ToolsEx.UnionRightType.breakUnion))
		{
			ui_BreakTag.gameObject.SetActive (true);
            menuList.Add(3);
		}
		else
		{
			ui_BreakTag.gameObject.SetActive (false);
		}
        int currentIndex = 0;
        if (menuList.Count > 0)
        {
            currentIndex = menuList[0];
        }
		ui_TopTagPanel.CurrentIndex = currentIndex;
	}

	/// <summary>
	/// Invites by typed name with user id 0; an empty box sends nothing.
	/// </summary>
	public void OnInviteWithNameClick()
	{
		if (!string.IsNullOrEmpty (ui_InputFieldSearch.text))
		{
			SingletonEx<UnionManagerCtr>.instance.reqInviteUserIntoUnion (0, ui_InputFieldSearch.text);
		}
	}

	public void onCloseClick()
	{
		// A fresh model drops the cached candidates, so reqInviteUserList fetches again next time.
		SingletonEx<UnionManagerCtr>.instance.Model = new UnionManagerModel ();
		Singleton<SceneManagerEx>.instance.PopScene ();
	}

	/// <summary>
	/// Only the invite tab (1) triggers a request; every change is logged as an error-level
	/// message.
	/// </summary>
	public void onTagIndexChangeCb(int index)
	{
		Debug.LogError ("当前index===="+index);
		if (index == 0)
		{
			
		}
		else if (index == 1)
		{
			SingletonEx<UnionManagerCtr>.instance.reqInviteUserList ();

		}
		else if (index == 2)
		{
			
		}
	}
	public void onQuitUnionClick()
	{
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent (20001), 
			BeanFactory.getLanguageContent (20086), 
			PopupType.DoubleBtn, 
			null, 
			sureQuitCallback);
	}

	public void sureQuitCallback()
	{

		// Runs after the popup is confirmed; whenLostUnionCallback is handed to JoinUnionCtr so
		// both union screens close.
		SingletonEx<JoinUnionCtr>.instance.reqQuitUnion (SingletonEx<UnionManagerCtr>.instance.whenLostUnionCallback);
	}
	public void onBreakUnionClick()
	{
		SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent (20001), 
			BeanFactory.getLanguageContent (20087), 
			PopupType.DoubleBtn, 
			null, 
			sureBreakCallback);
	}

	public void sureBreakCallback()
	{
		SingletonEx<JoinUnionCtr>.instance.reqBreakUnion (SingletonEx<UnionManagerCtr>.instance.whenLostUnionCallback);
	}
	/// <summary>
	/// Rebuilds application rows from DataMgr; evt is unused, which lets the method serve directly
	/// as the event listener.
	/// </summary>
	public void displayApplyList(BaseEvent evt = null)
	{
		// DestroyImmediate detaches the child at once and i-- cancels i++, so index 0 is removed
		// on each pass until childCount reaches 0.
		for (int i = 0; i < ui_ApplyListContent.childCount; i++) 
		{
			GameObject.DestroyImmediate (ui_ApplyListContent.GetChild (i).gameObject);
			i--;
		}
		List<Message.ApplyUserItemInfo> applyList = SingletonEx<DataMgr>.instance.getUserInfoApplyUnionList ();
		if (applyList.Count == 0)
		{
			Debug.LogError ("没有申请数据");
			ui_ApplyListPanel.gameObject.SetActive (false);
			ui_NOApplyText.gameObject.SetActive (true);
		}
		else
		{
			ui_ApplyListPanel.gameObject.SetActive (true);
			ui_NOApplyText.gameObject.SetActive (false);
			foreach (var item in applyList)
			{
				// Each row clones the template cell, which is hidden after the loop so only the
				// clones show.
				GameObject go = GameObject.Instantiate (ui_ApplyCell.gameObject) as GameObject;
				go.SetActive(true);
				go.transform.SetParent (ui_ApplyListContent);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				ApplyUserCellComponent comp = new ApplyUserCellComponent ();
				comp.DoStart (go, item);
			}
			ui_ApplyCell.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Rebuilds invite rows from UnionManagerCtr's model and is called when the candidate reply
	/// arrives; a null or empty list shows the empty text.
	/// </summary>
	public void displayInviteList()
	{
		for (int i = 0; i < ui_InviteListContent.childCount; i++) 
		{
			GameObject.DestroyImmediate (ui_InviteListContent.GetChild (i).gameObject);
			i--;
		}
		if (null == SingletonEx<UnionManagerCtr>.instance.Model.inviteUserList || 
			SingletonEx<UnionManagerCtr>.instance.Model.inviteUserList.Count == 0)
		{
			Debug.LogError ("没有可邀请的玩家数据");
			ui_InviteListPanel.gameObject.SetActive (false);
			ui_NOInviteText.gameObject.SetActive (true);
		}
		else
		{
			ui_InviteListPanel.gameObject.SetActive (true);
			ui_NOInviteText.gameObject.SetActive (false);
			foreach (var item in SingletonEx<UnionManagerCtr>.instance.Model.inviteUserList)
			{
				GameObject go = GameObject.Instantiate (ui_InviteCell.gameObject) as GameObject;
				go.SetActive(true);
				go.transform.SetParent (ui_InviteListContent);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				InviteUserCellComponent comp = new InviteUserCellComponent ();
				comp.DoStart (go, item);
			}
			ui_InviteCell.gameObject.SetActive (false);
		}
	}
}
