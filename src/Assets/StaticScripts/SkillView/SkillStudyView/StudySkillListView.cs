/*
 * Runs the skill-study list screen once its UI has loaded. It binds its child components,
 * registers itself as the view of the StudySkillListCtr singleton and points its canvas at the
 * main UI camera. It then sets the title and creates a SkillListView on the list content to show
 * the study pool. The back button pops the scene, first raising onRefreshSkillListView when
 * isShouldRefreshListView is set.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;
using System.Collections.Generic;
using Data.Beans;

public class StudySkillListView : UIView<StudySkillListView>
{
    #region 组件

    public Transform ui_StudySkillList;

    public Text ui_TitleText;
    /// <summary>
    /// 返回按钮
    /// </summary>
    public Button ui_BackButton;
    public Transform ui_skillListContent;

    public Transform ui_HerosScrollView;

    public SkillListView skillListView;
    #endregion

    /// <summary>
    /// Nothing in this class sets this to true; when other code sets it, OnBack raises a refresh
    /// event before leaving so the previous screen's skill list can redraw.
    /// </summary>
    public bool isShouldRefreshListView = false;
    /// <summary>
    /// 拆解武将
    /// </summary>
    public DragHeroItem decomposeHero;
    public SkillModel skillModel;
    public DecomposeSkillModel model;
    public long curSelectHeroId = -1;
    public List<Hero> heroList;
    public List<DragHeroItem> heroCellList;
    #region 初始化init
    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        AutoSetGoProperty(this);

        // The controller reaches this screen through this reference, so it is assigned before the
        // list is built and shown.
        SingletonEx<StudySkillListCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        this.ui_StudySkillList.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        initTransform();

        
        skillListView = new SkillListView();
        skillListView.DoStart(this.ui_skillListContent.gameObject);

        addListeners();
        displayView();
    }

    void addListeners()
    {
        // Removing first means a repeated call leaves OnBack registered once rather than firing it
        // twice per click.
        removeListeners();
        ui_BackButton.onClick.AddListener(OnBack);
    }

    void removeListeners()
    {
        ui_BackButton.onClick.RemoveListener(OnBack);
    }

    public void initTransform()
    {
        ui_TitleText.text = BeanFactory.getLanguageContent(30091);
    }

    public void displayView() {
        showSkillView();
    }

    /// <summary>
    /// With no arguments, type is an empty array rather than null, so displayView hands
    /// showStudyPool an empty filter.
    /// </summary>
    public void showSkillView(params int[] type)
    {
        if (skillListView != null)
        {
            skillListView.showStudyPool(type);
        }
    }

    #endregion

    
    private void OnBack()
    {
        if (isShouldRefreshListView)
        {
            GlobalED.dispatchEvent(EventId.onRefreshSkillListView, null);
        }
        
       Singleton<SceneManagerEx>.instance.PopScene();
    }
}
