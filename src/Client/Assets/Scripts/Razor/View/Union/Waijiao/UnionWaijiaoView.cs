/*
 * Runs the union diplomacy screen. On load it fills localized labels, limits the search field's
 * length from a config value, and shows the empty-list tip until data arrives. displayWaijiaoList
 * rebuilds one row per RelationshipInfo from UnionWaijiaoCtr's model, using the same destroy loop
 * as the other list views. Searching sends the typed text to UnionWaijiaoCtr, and
 * resUnionIdWithName handles the reply: a non-positive id or the player's own union id shows a
 * notice, and any other id opens that union's main page.
 */
using UnityEngine;
using Data.Beans;
using UnityEngine.UI;
using UnityEngine.Events;
using Data;

public class UnionWaijiaoView : UIView<UnionWaijiaoView>
{
	public Transform ui_UnionWaijiaoView;

	public Text ui_TitleText;
	public Button ui_BackButton;
    public Button ui_HelpBtn;

	public Text ui_NOWaijiaoTipText;
	public InputField ui_InputFieldSearch;
	public Button ui_SearchBtn;
	public Text ui_SearchBtnTxt;
	public Transform ui_ListPanel;
	public Text ui_titleTxt1;
	public Text ui_titleTxt2;
	public Text ui_titleTxt3;
	public Text ui_titleTxt4;
	public Text ui_titleTxt5;
	public Text ui_titleTxt6;
	public Transform ui_WaijiaoCell;
	public Transform ui_WaijiaoListContent;

	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();

		AutoSetGoProperty(this);

		// Registers this view with UnionWaijiaoCtr so it can call back into it.
		SingletonEx<UnionWaijiaoCtr>.instance.view = this;

		RootObject.SetActive(true);

		// Renders this canvas with the main UI camera from CommonCtr.
		ui_UnionWaijiaoView.gameObject.getComponent<Canvas>().worldCamera= SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		//-----UI初始化-----
		ui_TitleText.text = BeanFactory.getLanguageContent (20118);
		ui_BackButton.onClick.AddListener(onCloseClick);
        ui_HelpBtn.onClick.AddListener(onhelp);


		ui_NOWaijiaoTipText.text = BeanFactory.getLanguageContent (20119);
		ui_SearchBtnTxt.text = BeanFactory.getLanguageContent (20120);
		ui_SearchBtn.onClick.AddListener(onSerachUnion);
		ui_titleTxt1.text = BeanFactory.getLanguageContent (20045);
		ui_titleTxt2.text = BeanFactory.getLanguageContent (20046);
		ui_titleTxt3.text = BeanFactory.getLanguageContent (20047);
		ui_titleTxt4.text = BeanFactory.getLanguageContent (20048);
		ui_titleTxt5.text = BeanFactory.getLanguageContent (10053);
		ui_titleTxt6.text = BeanFactory.getLanguageContent (20121);
		//-----UI初始化-----

		ui_InputFieldSearch.placeholder.GetComponent<Text>().text= BeanFactory.getLanguageContent(20304);//请输入要搜索的联盟ID
		// The input helper is created with new and attached through DoStart. Its limitLength is
		// then set from config entry 184.
		InputfieldComp scrComp = new InputfieldComp();
		scrComp.DoStart(ui_InputFieldSearch.gameObject, null);
		scrComp.limitLength = BeanFactory.getAnythingBean(184).value;

		// The list stays hidden until displayWaijiaoList receives data.
		ui_ListPanel.gameObject.SetActive (false);
		ui_NOWaijiaoTipText.gameObject.SetActive (true);
		ui_WaijiaoCell.gameObject.SetActive (false);
	}

	//外交
	public void displayWaijiaoList()
	{
		//--destory--
		for (int i = 0; i < ui_WaijiaoListContent.childCount; i--, i++)
			DestroyImmediate(ui_WaijiaoListContent.GetChild(i).gameObject);

        // A missing or empty list hides the panel and shows the tip text instead.
        if (SingletonEx<UnionWaijiaoCtr>.instance.Model.infoList == null || SingletonEx<UnionWaijiaoCtr>.instance.Model.infoList.Count == 0)
		{
			ui_ListPanel.gameObject.SetActive (false);
			ui_NOWaijiaoTipText.gameObject.SetActive (true);
			Debug.LogError ("没有外交列表数据");
			return;
		}

		ui_ListPanel.gameObject.SetActive (true);
		ui_NOWaijiaoTipText.gameObject.SetActive (false);

        foreach(Message.RelationshipInfo info in SingletonEx<UnionWaijiaoCtr>.instance.Model.infoList)
		{
			GameObject go = GameObject.Instantiate(ui_WaijiaoCell.gameObject) as GameObject;
			go.SetActive (true);
			go.transform.SetParent (ui_WaijiaoListContent);
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;

			WaijiaoCellComponet comp = new WaijiaoCellComponet ();
			comp.DoStart (go, info);
		}
	}

    public void onhelp()
    {
        // Shows a text tip with no buttons, using the two language ids.
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815006);
    }

	public void onCloseClick()
	{
        // A new model drops the cached relationship list before the scene is popped.
        SingletonEx<UnionWaijiaoCtr>.instance.Model = new UnionWaijiaoModel();
        Singleton<SceneManagerEx>.instance.PopScene();
	}

	private void onSerachUnion()
	{
		// Empty input sends nothing.
		if (string.IsNullOrEmpty (ui_InputFieldSearch.text)) {
			
			return;
		}
		// The reply comes back through resUnionIdWithName.
		SingletonEx<UnionWaijiaoCtr>.instance.reqUnionWithName (ui_InputFieldSearch.text);
	}

	public void resUnionIdWithName(long unionId)
	{
		// An id of zero or less means no union was found, and the player sees notice 20023.
		if (unionId <= 0) {
			
			SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(20023),
				PopupType.SingleBtn);
			return;
		}

		// Searching for the player's own union shows notice 20024 instead of opening it.
		if (unionId == SingletonEx<DataMgr> .instance.user.myUnion.unionId) { //自己的联盟

			SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(20024),
				PopupType.SingleBtn);

			return;
		}

		// Any other positive id opens that union's main page.
		SingletonEx<UnionWaijiaoCtr>.instance.openOtherUnionmain(unionId);
	}
}
