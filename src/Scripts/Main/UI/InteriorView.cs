/*
 * Hosts the interior screen and its tabbed panels, and is the object InteriorCtr forwards to. On
 * load it registers itself as the controller's view, localizes the tab labels and hooks the tab
 * table. Each tab switch starts the matching sub-component on its panel. The controller's refresh
 * calls reach only a panel that is active or a component that already exists. Destroying the view
 * unregisters it from the controller and removes its listeners.
 */
using System;
using mygame.ui.extend;
using UnityEngine;
using UnityEngine.UI;
using Math = System.Math;

public class InteriorView : UIView<InteriorView>
{
	/// <summary>
	/// 内政界面
	/// </summary>

	public Transform ui_InteriorInterfaceView;		
	public Button ui_BackButton;
	public Text ui_TitleText;

	public ZUITable ui_InteriorTag;
	public Text ui_ShuishouText;
	public Text ui_HeishiText;
	public Text ui_QianchengText;
	public Text ui_LiulangText;

	public ZUITitleChangeText ui_LiulangTag;
	public Transform ui_ShuishouPanel;			//税收面板
	public Transform ui_HeishiPanel;			//黑市面板
	public Transform ui_QianchengPanel;			//迁城面板
	public Transform ui_LiulangPanel;			//流浪面板

	private ShuishouComp shuishouComp;		

	private HeishiComp heishiComp;

	private QianchengComp qianchengComp;

	protected override void OnLoadCompleted()
	{
		base.OnLoadCompleted();
		AutoSetGoProperty(this);
		// Registering here lets the controller's response handlers reach this view; OnDestroy sets
		// it back to null.
		SingletonEx<InteriorCtr>.instance.view = this;
		RootObject.SetActive(true);
		ui_InteriorInterfaceView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

		ui_TitleText.text = BeanFactory.getLanguageContent(10091);
		shuishouComp = new ShuishouComp();
		heishiComp = new HeishiComp();
		// The qiancheng component is created lazily on the first visit to tab 2. Until then it
		// stays null, and the methods that forward to it skip the call.
		qianchengComp = null;

		ui_ShuishouText.text = BeanFactory.getLanguageContent(10274);
		ui_HeishiText.text = BeanFactory.getLanguageContent(10094);
		ui_QianchengText.text = BeanFactory.getLanguageContent(10096);
		ui_LiulangText.text = BeanFactory.getLanguageContent(10097);
		ui_LiulangTag.gameObject.SetActive(false);
		ui_InteriorTag.AddChangeIndexCallback(onTableChanged);
	}

	protected override void AddListener()
	{
		base.AddListener();

		ui_BackButton.onClick.AddListener(closeView);
		GlobalED.Singleton.ED.addListener(101351, refreshHeishiBuyResNum);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		SingletonEx<InteriorCtr>.instance.view = null;
		ui_BackButton.onClick.RemoveListener(closeView);
		GlobalED.Singleton.ED.removeListener(101351, refreshHeishiBuyResNum);
		shuishouComp.DestoryComp();
	}

	/// <summary>
	/// 刷新黑市可购买资源上限
	/// </summary>
	/// <param name="evt"></param>
	private void refreshHeishiBuyResNum(BaseEvent evt)
	{
		// The global event is acted on only while the panel is shown, because heishiComp's fields
		// are filled in by its DoStart on tab 1.
		if (ui_HeishiPanel.gameObject.activeSelf)
		{
			heishiComp.refreshBuyResNum();
		}

	}

	private void closeView()
	{
		Singleton<SceneManagerEx>.instance.PopScene();
	}

	/// <summary>
	/// 当Index变化时
	/// </summary>
	/// <param name="curIndex"></param>
	private void onTableChanged(int curIndex)
	{
		// Tabs 0 and 1 rerun DoStart on every switch, rebuilding their panels from current user
		// data. Tab 2 builds its component once and keeps it. Tab 3 has no case here.
		if (curIndex == 0)
		{
			shuishouComp.DoStart(ui_ShuishouPanel.gameObject);
		}
		else if (curIndex == 1)
		{
			heishiComp.DoStart(ui_HeishiPanel.gameObject);
		}
		else if (curIndex == 2)
		{
			if (qianchengComp == null)
			{
				qianchengComp = new QianchengComp();
				qianchengComp.DoStart(ui_QianchengPanel.gameObject);
			}
		}
	}

	/// <summary>
	/// 刷新完税界面
	/// </summary>
	public void refreshTaxPanel()
	{
		if (ui_ShuishouPanel.gameObject.activeSelf)
		{
			shuishouComp.refreshView();
		}
	}

	/// <summary>
	/// 兑换后刷新视图
	/// </summary>
	public void refreshHeishiPanel()
	{
		if (ui_HeishiPanel.gameObject.activeSelf)
		{
			heishiComp.OnRefreshView();
		}
	}

	/// <summary>
	/// 滑动条值变换时
	/// </summary>
    public void sliderValueChange(int idx,float sliderValue)
    {
	    if (ui_HeishiPanel.gameObject.activeSelf)
	    {
		    heishiComp.changeValue(idx,sliderValue);
	    }
    }

	/// <summary>
	/// 当迁城界面的Cell点击时
	/// </summary>
	/// <param name="cityId"></param>
	public void fenchengcellClikc(int cityId)
	{
		if (qianchengComp != null)
		{
			qianchengComp.oneCityCellClick(cityId);
		}
	}

	/// <summary>
	/// 刷新主界面
	/// </summary>
	public void refreshQianchengmain()
	{
		if (qianchengComp != null)
		{
			qianchengComp.display();
		}
	}

	/// <summary>
	/// 迁城成功后
	/// </summary>
	public void qianchengSuccess()
	{
		if (qianchengComp != null)
		{
			qianchengComp.qianchengSuccess();
		}
		// The scene is popped only after the component has handled the success.
		closeView();
	}
}
