/*
 * Character-creation screen: the player picks one of 13 star maps, then enters a name and submits.
 * OnLoadCompleted registers this view with PlaceSelectCtr, localizes its texts, sets up the name
 * field and builds one OneStarView per map transform. It then either hides every panel for guide
 * step 84 or preselects the default star. Clicks flow from OneStarView through
 * PlaceSelectCtr.onstarClicked to onStarclicked, which stores selectStarInfo and moves the
 * highlight. Next validates the star and opens the name panel; Sure validates again and sends
 * reqCreatePlayer.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;
using UnityEngine.UI;

public class ModulePlaceSelect : UIView<ModulePlaceSelect>
{
    public Transform ui_PlaceSelectView;
    public Transform ui_TopObj;
    public Button ui_closeBtn;
	public Text ui_TitleTxt;
    public Transform ui_AllStarContent;
    public Text ui_TuliTip1;
	public Text ui_TuliTip2;
	public Text ui_TuliTip3;

    public Button ui_NextBtn;
	public Text ui_NextBtnTxt;
	public Text ui_StarNameTip;
	public Text ui_StarDesTxt;
    public Transform ui_starMap1;
    public Transform ui_starMap2;
    public Transform ui_starMap3;
    public Transform ui_starMap4;
    public Transform ui_starMap5;
    public Transform ui_starMap6;
    public Transform ui_starMap7;
    public Transform ui_starMap8;
    public Transform ui_starMap9;
    public Transform ui_starMap10;
    public Transform ui_starMap11;
    public Transform ui_starMap12;
    public Transform ui_starMap13;
    public Transform ui_AllStarDownPanel;
    public Transform ui_TuliPanel;


    public Transform ui_UserNamePanel;
	public Text ui_UserNameTip;
	public Text ui_UserNameTip1;
	public InputField ui_NameInputField;
	public Text ui_Placeholder;
	public Button ui_RandomBtn;
    public Button ui_SureBtn;
	public Text ui_SureBtnTxt;
    /// <summary>
    /// Filled by setupView with one entry per star map, and dropped in OnDestroy.
    /// </summary>
    private List<OneStarView> Comlist;
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();

        AutoSetGoProperty(this);
        // Must come before setDefaultStar below, because that call reaches onStarclicked only
        // through PlaceSelectCtr.instance.view.
        PlaceSelectCtr.instance.view = this;
        RootObject.SetActive(true);
        ui_PlaceSelectView.gameObject.getComponent<Canvas>().worldCamera = CommonCtr.instance.view.ui_Camera_MainUI;
		// Clears any selection left from an earlier load of this view.
		selectStarInfo = null;

		ui_NextBtnTxt.text = BeanFactory.getLanguageContent(20271);

		ui_UserNameTip.text = BeanFactory.getLanguageContent(20272);
		ui_UserNameTip1.text = BeanFactory.getLanguageContent(20273);
		ui_SureBtnTxt.text = BeanFactory.getLanguageContent(30011);

		ui_TuliTip1.text = BeanFactory.getLanguageContent(20274);
		ui_TuliTip2.text = BeanFactory.getLanguageContent(20275);
		ui_TuliTip3.text = BeanFactory.getLanguageContent(20276);

		// The localized placeholder is wrapped in a rich-text color tag.
		ui_Placeholder.text = "<color=#323232B4>"+BeanFactory.getLanguageContent(20272)+"</color>";
		InputfieldComp comp =new InputfieldComp();
		comp.DoStart(ui_NameInputField.gameObject,ui_Placeholder);
		// The maximum name length comes from config entry 183.
		comp.limitLength = BeanFactory.getAnythingBean(183).value;
        setupView();
		// At guide step 84 the top bar, the star panels and the name panel are all hidden, and no
		// default star is chosen. Otherwise the name panel is hidden and the star with the most
		// free places is preselected.
		if (SingletonTemplate<GuideMgr>.Singleton.curGuide != null && SingletonTemplate<GuideMgr>.Singleton.curGuide.CurStep!=null&& SingletonTemplate<GuideMgr>.Singleton.curGuide.CurStep.StepId==84)
		{
			ui_TopObj.gameObject.SetActive(false);
			ui_AllStarDownPanel.gameObject.SetActive(false);
			ui_TuliPanel.gameObject.SetActive(false);
			hideUserNamePanel();
		}
		else
		{
			hideUserNamePanel();
			PlaceSelectCtr.instance.setDefaultStar();
		}
    }

    protected override void AddListener()
    {
        base.AddListener();
        ui_closeBtn.onClick.AddListener(closeOnClick);
        ui_NextBtn.onClick.AddListener(nextBtnClick);
        ui_RandomBtn.onClick.AddListener(randomNameClick);
        ui_SureBtn.onClick.AddListener(sureClick);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Comlist = null;
		selectStarInfo = null;
    }
    public void closeOnClick()
    {
		// With the name panel open, close steps back to the star list. From the star list, close
		// logs out.
		if (ui_UserNamePanel.gameObject.activeSelf)
		{
            hideUserNamePanel();
			return;
		}
        ConnectManager.Singleton.logout();
    }
    void nextBtnClick()
    {
		//选星球
		if(!checkStar(selectStarInfo)){
			// checkStar has already shown the reason for the failure.
			return;
		}
        // The name field is filled before the panel opens, so it never opens empty.
        randomNameClick();
		//选姓名
        ui_UserNamePanel.gameObject.SetActive(true);
        ui_AllStarContent.gameObject.SetActive(false);
		ui_TitleTxt.text = BeanFactory.getLanguageContent(20277);
    }
	void hideUserNamePanel()
	{
        ui_UserNamePanel.gameObject.SetActive(false);
        ui_AllStarContent.gameObject.SetActive(true);
        // Both load branches call this, so the screen always starts with the star list and its
        // title.
        ui_TitleTxt.text = BeanFactory.getLanguageContent(20278);
	}

	public void showStarDes()
    {
        if (selectStarInfo != null)
        {
            var data = BeanFactory.getStarDesBean(selectStarInfo.starId);
            if (data != null)
            {
                ui_StarNameTip.text = data.name+":";
                ui_StarDesTxt.text = BeanFactory.getLanguageContent(data.describe);
				return;
            }
        }
		// With no selection, or no description entry for the star, both texts are cleared.
		ui_StarNameTip.text = string.Empty;
		ui_StarDesTxt.text = string.Empty;
    }
    void randomNameClick()
	{
        ui_NameInputField.text = PlaceSelectCtr.instance.onChangeName();
    }
    
    void sureClick()
    {
        //选星球
        if (!checkStar(selectStarInfo))
        {
            // The star is checked again here, because the name panel is reachable only through
            // Next but the selection stays stored.
            return ;
        }//选姓名
        // IsNullOrEmpty only rejects an empty field; a name made of spaces is still sent to the
        // server.
        if (string.IsNullOrEmpty(ui_NameInputField.text))
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20270),2.0f,true);
            return;
        }
        PlaceSelectCtr.instance.reqCreatePlayer(selectStarInfo.starId, ui_NameInputField.text);
    }


    #region   星球地图

    public void setupView()
    {
        Comlist = new List<OneStarView>();
        // Index i is both the map transform ui_starMapi and the star id passed to doStart. Every
        // built view is added in order 1 to 13.
        for (int i = 1; i <= 13; i++)
        {
            OneStarView View = new OneStarView();
            if (i == 1)
            {
                View.doStart(ui_starMap1.gameObject, i);
            }
            else if (i == 2)
            {
                View.doStart(ui_starMap2.gameObject, i);
            }
            else if (i == 3)
            {
                View.doStart(ui_starMap3.gameObject, i);
            }
            else if (i == 4)
            {
                View.doStart(ui_starMap4.gameObject, i);
            }
            else if (i == 5)
            {
                View.doStart(ui_starMap5.gameObject, i);
            }
            else if (i == 6)
            {
                View.doStart(ui_starMap6.gameObject, i);
            }
            else if (i == 7)
            {
                View.doStart(ui_starMap7.gameObject, i);
            }
            else if (i == 8)
            {
                View.doStart(ui_starMap8.gameObject, i);
            }
            else if (i == 9)
            {
                View.doStart(ui_starMap9.gameObject, i);
            }
            else if (i == 10)
            {
                View.doStart(ui_starMap10.gameObject, i);
            }
            else if (i == 11)
            {
                View.doStart(ui_starMap11.gameObject, i);
            }
            else if (i == 12)
            {
                View.doStart(ui_starMap12.gameObject, i);
            }
            else if (i == 13)
            {
                View.doStart(ui_starMap13.gameObject, i);
            }
            else
            {
                continue;
            }
            Comlist.Add(View);
        }
    }

	//选择的星球
	Message.StarInfo selectStarInfo = null;
    public void onStarclicked(Message.StarInfo info)
	{
		selectStarInfo = info; 
		showStarDes();
		// A null selection clears the description and leaves the existing highlights as they are.
		if(selectStarInfo== null)
		{
			return;
		}
		if (Comlist != null)
		{
			foreach (var item in Comlist)
			{
				// Each star view highlights itself only if its id matches, which clears the
				// previous highlight.
				item.selectedid(selectStarInfo.starId);
			}
		}
    }
    #endregion

    /// <summary>
    /// Returns true only for the idea status. A null star, noUseAble and busy each show their own
    /// notice and return false.
    /// </summary>
    public bool checkStar(Message.StarInfo info)
    {
        if (info == null)
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20279), 2.0f, true);
            return false;
        }
        PlaceSelectCtr.StarStatuEnum status = PlaceSelectCtr.instance.getStarStatus(info);
        if (status == PlaceSelectCtr.StarStatuEnum.noUseAble)
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20276), 2.0f, true);
            return false;
        }
        if (status== PlaceSelectCtr.StarStatuEnum.busy)
        {
            CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(20280), 2.0f, true);
            return false;
        }
        return true;
    }
}
