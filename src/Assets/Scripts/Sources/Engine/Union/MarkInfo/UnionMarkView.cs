/*
 * Shows the player's union marks as a list of cells built from DataMgr's union data, or a hint
 * text when there are none. The list is built on load. The scroll view's offset is saved before
 * relayout and restored after, so the visible position is kept.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Data;
public class UnionMarkView : UIView<UnionMarkView>
{
	public Transform ui_UnionMarkView;
	public Text ui_TitleText;
	public Button ui_BackButton;
	public Button ui_HelpBtn;

	public Text ui_titleTxt1;
	public Text ui_titleTxt2;
	public Text ui_titleTxt3;
	public Text ui_titleTxt4;

	public Text ui_NOMarkTipTxt;
	public Transform ui_MarkListPanel;
	public Transform ui_MarkListView;
	public Transform ui_MarkListContent;
	public Transform ui_MarkCell;
	private UnionMarkDetailComponent detailComponent;
	protected override void OnLoadCompleted ()
	{
		base.OnLoadCompleted ();
		AutoSetGoProperty(this);
		SingletonEx<UnionMarkCtr>.instance.view = this;
		RootObject.SetActive (true);
		ui_UnionMarkView.gameObject.getComponent<Canvas> ().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		ui_TitleText.text = BeanFactory.getLanguageContent (20088);
		ui_BackButton.onClick.AddListener (onCloseClick);
		ui_HelpBtn.onClick.AddListener (onhelp);
		ui_titleTxt1.text = BeanFactory.getLanguageContent (20089);
		ui_titleTxt2.text = BeanFactory.getLanguageContent (20098);
		ui_titleTxt3.text = BeanFactory.getLanguageContent (20091);
		ui_titleTxt4.text = BeanFactory.getLanguageContent (20092);
		ui_NOMarkTipTxt.text = BeanFactory.getLanguageContent (20093);
		// The template cell is hidden; clones are activated one by one in displayListData.
		ui_MarkCell.gameObject.SetActive (false);
		ui_NOMarkTipTxt.gameObject.SetActive (true);
		ui_MarkListPanel.gameObject.SetActive (false);
		displayListData ();
	}
	public void onhelp()
	{
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815004);
	}

	public void onCloseClick()
	{
		Singleton<SceneManagerEx>.instance.PopScene ();
	}

	public void displayListData()
	{
		// Removes all existing rows: DestroyImmediate detaches each child at once, and i-- keeps
		// the index at 0.
		for (int i = 0; i < ui_MarkListContent.childCount; i++) 
		{
			GameObject.DestroyImmediate (ui_MarkListContent.GetChild(i).gameObject);
			i--;
		}
		if (null != SingletonEx<DataMgr>.instance.user.myUnion.markInfoList && 
			SingletonEx<DataMgr>.instance.user.myUnion.markInfoList.Count > 0)
		{
			ui_NOMarkTipTxt.gameObject.SetActive (false);
			ui_MarkListPanel.gameObject.SetActive (true);
			foreach (var item in SingletonEx<DataMgr>.instance.user.myUnion.markInfoList)
			{
				GameObject go = GameObject.Instantiate (ui_MarkCell.gameObject) as GameObject;
				go.SetActive (true);
				go.transform.SetParent (ui_MarkListContent);
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				MarkCellComponent comp = new MarkCellComponent ();
				// Cell fields are bound before the mark data is applied.
				comp.DoStart (go);
				comp.initData (item);
			}
			// The offset is read before relisting and repositioning, then restored, so the rebuild
			// does not jump the scroll position.
			UIScrollRectEx scrollRectEx = ui_MarkListView.gameObject.GetComponent<UIScrollRectEx>();
			float offX = scrollRectEx.GetOffset();
			scrollRectEx.ReListChildern ();
			scrollRectEx.Reposition (true, true);
			scrollRectEx.GotoOffset (offX);
		}
		else
		{
			ui_NOMarkTipTxt.gameObject.SetActive (true);
			ui_MarkListPanel.gameObject.SetActive (false);
		}
	}

}
