/*
 * Drives the hero-card skill screen. show fetches skills for each quality from DataMgr, either all
 * skills or only learnable ones depending on the view type, and rebuilds one SkillCategoryItem for
 * each quality that has skills, highest quality first. While open it listens to three global
 * events and, if the object is active when one fires, rebuilds with the last type filter; hide
 * removes those listeners. A separate category panel builds SkillCategoryCell buttons for
 * categories 1 to 5, with counts from SkillModelGroup, keeps one of them selected and fades in or
 * out. DoStart must run first, since it creates each list, the dictionary and the model group that
 * the other methods use.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Message;
using DG.Tweening;
using Data;
using Data.Beans;
// 角色卡技能界面


public enum EnumSkillListType
{
    skillPool,              // 技能池
    studyPool              // 学习界面
}


public class SkillListView : ComponentEx
{
    
    public Transform ui_skillCategoryCell;                              // 技能类型cell类型
    public UIScrollRectEx ui_bgCategory;
    public UIScrollRectEx ui_skillCategoryList;     
    public Transform ui_skillCategoryContent;                           
    public Transform ui_skillCategoryItem;                              // 每个Item
    public Transform ui_categoryContentImage;
    public CanvasGroup canvasGroup;
    /// <summary>
    /// Set by show and passed to each new category item; refreshView uses it again together with
    /// skillTypeList.
    /// </summary>
    public EnumSkillListType skillListType = EnumSkillListType.skillPool;     //  技能列表界面类型
    public List<SkillCategoryCell> categoryCellList;                    // 类型按钮列表
    public int curSkillCategory;                                        // 当前技能类型
    public List<int> categoryList;                                      // 当前技能类型列表  1 白 绿 蓝 紫 
    public SkillModelGroup skillModelGroup;
    public SkillCategoryCell curSelectedCell;
    /// <summary>
    /// Whether the category panel is showing is the active state of ui_bgCategory itself, not a
    /// separate flag.
    /// </summary>
    public bool isCategoryViewShowing
    {
        get
        {
            return ui_bgCategory.gameObject.activeSelf;
        }
        set
        {
            ui_bgCategory.gameObject.SetActive(value);
        }
    }
    public bool isShouldRefreshListView;
    public Dictionary<int, List<SkillInfo>> skillDict;
    public List<SkillCategoryItem> skillItems;
    /// <summary>
    /// Type filter from the last show call; becomes Const.skillTypes when none is given.
    /// </summary>
    public int[] skillTypeList;

    public void  DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        // Starts hidden; show activates it.
        go.SetActive(false);
        isShouldRefreshListView = false;
        ui_skillCategoryCell.gameObject.SetActive(false);                       // 初始化cell时隐藏
        ui_skillCategoryItem.gameObject.SetActive(false);
        addListeners();
        skillModelGroup = new SkillModelGroup();
        canvasGroup = ui_bgCategory.GetComponent<CanvasGroup>();
        skillModelGroup.init();
        skillDict = new Dictionary<int, List<SkillInfo>>();
        // Category buttons are built for these ids only, in this order.
        categoryList = new List<int> { 1, 2, 3, 4, 5 };
        categoryCellList = new List<SkillCategoryCell>();
        skillItems = new List<SkillCategoryItem>();
        isCategoryViewShowing = false;
    }

    #region listener

    private void addListeners()
    {
        // Removing first stops show, which calls this each time, from adding duplicate handlers.
        removeListeners();
        GlobalED.addListener(EventId.onRefreshSkillListView, onSkillUpdate);
        GlobalED.addListener(EventId.onSkillDelete, refreshSkillList);
        GlobalED.addListener(EventId.onSkillUpdate, refreshSkillList);
    }

    private void removeListeners()
    {
        GlobalED.removeListener(EventId.onRefreshSkillListView, onSkillUpdate);
        GlobalED.removeListener(EventId.onSkillDelete, refreshSkillList);
        GlobalED.removeListener(EventId.onSkillUpdate, refreshSkillList);
    }
    #endregion
    # region  function 
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
        // Hiding drops the global listeners, so events no longer rebuild the list until show adds
        // them again.
        reset();
    }

    public void reset()
    {
        removeListeners();
    }

    /// <summary>
    /// 显示所有
    /// </summary>
    public void showAll()
    {

    }

    /// <summary>
    /// 刷新 技能池技能 
    /// </summary>
    public void refreshView()
    {
        show(skillListType, skillTypeList);
    }
    /// <summary>
    /// Rebuilds only while the view is active; events that arrive while it is hidden are ignored,
    /// not queued.
    /// </summary>
    public void refreshSkillList(BaseEvent evt)
    {
        if (this.gameObject != null && this.gameObject.activeSelf == true)
            refreshView();
    }

    /// <summary>
    /// 显示技能池技能
    /// </summary>
    public void showSkillPool(params int[] type)
    {
        show(EnumSkillListType.skillPool, type);
    }

    /// <summary>
    /// 显示学习技能
    /// </summary>
    /// <param name="type"></param>
    public void showStudyPool(params int[] type)
    {
        show(EnumSkillListType.studyPool, type);
    }

    public void showSelectSkill(SkillInfo info)
    {
        // Looks for the item whose curType equals the skill's quality, scrolls to that item's
        // index in skillItems, and blinks each cell in it whose info cId matches.
        t_skillBean skillBean = BeanFactory.getSkillBeanByBaseId(info.cId);
        for (int i = 0; i < skillItems.Count; i++)
        {
            SkillCategoryItem tempSkillItem = skillItems[i];
            if (skillBean.quality == tempSkillItem.curType)
            {
                this.ui_skillCategoryList.goToIndex(i);
                for (int j = 0; j < tempSkillItem.skillCellList.Count; j++)
                {
                    SkillCell skillCell = tempSkillItem.skillCellList[j];
                    if (skillCell.curSkillModel.skillInfo.cId == info.cId)
                    {
                        skillCell.showSelect();
                    }
                }
            }
        }
    }

    private void show(EnumSkillListType viewType,params int[] type)
    {
        if (this.gameObject == null)
            return ;
        this.skillListType = viewType;
         addListeners();
        gameObject.SetActive(true);
        // A null or empty filter becomes Const.skillTypes.
        if (type == null || type.Length<=0)
        {
            skillTypeList = Const.skillTypes;
        }
        else
        { 
            skillTypeList = type;
        }
        // Each quality in Const.skillQualitys gets an entry, possibly an empty list;
        // displaySkillList skips the empty ones.
        skillDict.Clear();
        foreach (int quality in Const.skillQualitys)
        {
            switch (viewType)
            {
                case EnumSkillListType.skillPool:
                    skillDict[quality] = SingletonEx<DataMgr>.instance.getSkillsByQualityAndType(quality, skillTypeList.ToArray());
                    break;
                case EnumSkillListType.studyPool:
                    skillDict[quality] = SingletonEx<DataMgr>.instance.getSkillsEnableByQualityAndType(quality, skillTypeList.ToArray());
                    break;
            }
        }
        displaySkillList();
    }

    /// <summary>
    /// 显示 当前白色技能, 当前绿色技能
    /// </summary>
    public void displaySkillList()
    {
        // 删除当前所有cell_item
        for (int i = 0; i < ui_skillCategoryContent.childCount; i--, i++)
            DestroyImmediate(ui_skillCategoryContent.GetChild(i).gameObject);
        destroyAllCategoryItem();
        // This pass sorts the qualities high to low, e.g. keys 1,3,2: i=0 swaps with 3 to give
        // 3,1,2, then i=1 swaps with 2 to give 3,2,1, so the highest quality is built first.
        List<int> skillqualityList = skillDict.Keys.ToList();
        for (int i = 0; i < skillqualityList.Count; i++)
        {
            for (int j = i; j < skillqualityList.Count; j++)
            {
                if (skillqualityList[j] > skillqualityList[i])
                {
                    int temp = skillqualityList[i];
                    skillqualityList[i] = skillqualityList[j];
                    skillqualityList[j] = temp;
                }
            }
        }
        for (int i = 0; i < skillqualityList.Count;i++)
        {
            List<SkillInfo> skills = skillDict[skillqualityList[i]];
            if (skills.Count > 0)
            {
                SkillCategoryItem skillItem = createCategoryItem(skillqualityList[i], skills);
                skillItems.Add(skillItem);
            }
        }
        ui_skillCategoryList.reDisplay(true, true, true);                             // 显示列表内容
    }
    #endregion

    #region cell
    public SkillCategoryCell createCategoryCell(int type,int skillCount)
    {
        GameObject cellGo = Object.Instantiate(ui_skillCategoryCell.gameObject) as GameObject;
        cellGo.transform.SetParent(ui_categoryContentImage);
        cellGo.transform.localScale = Vector3.one;
        cellGo.transform.localPosition = Vector3.zero;
        // The cell is placed under ui_categoryContentImage with its scale reset; the caller
        // registers the selection callback.
        SkillCategoryCell skillCategoryCell = new SkillCategoryCell();
        skillCategoryCell.DoStart(cellGo);
        skillCategoryCell.updateData(type, skillCount);

        return skillCategoryCell;
    }
    #endregion
    #region category
    public void onClickCategoryButton()
    {
        showCategoryView(!isCategoryViewShowing);
    }
    
    /// <summary>
    /// 控制buttonCategory的显示隐藏
    /// </summary>
    public void showCategoryView(bool isShow = true)
    {
        // 显示类型ContentView
        destroyCategoryCells();
        // Old cells are destroyed in both branches; showing rebuilds them from scratch, and hiding
        // fades out a panel that has no cells left.
        if (isShow)
        {
            for (int i = 0; i < categoryList.Count; i++)
            {
                int category = categoryList[i];                                   // 获得某一种要cell数量
                // The count on each button comes from SkillModelGroup, not from the current
                // skillDict filter.
                int categoryCounts = skillModelGroup.getSkillsByType(category).Count;
                SkillCategoryCell skillCategory = createCategoryCell(category, categoryCounts);
                skillCategory.onSelectHandle = SelectCategoryCell;                                        // 注册点击某个cell回调函数
                categoryCellList.Add(skillCategory);
                // The cell matching curSkillCategory is selected; curSelectedCell was cleared by
                // destroyCategoryCells, so only this new cell ends up checked.
                if (category == curSkillCategory)
                {
                    SelectCategoryCell(skillCategory);                                  //  默认显示某个cell
                }
                else
                    skillCategory.IsCheck = false;
            }
            reDisplayCategoryContentView();
            showCategoryAnimation();
        }
        else
        {
            hideCategoryAnimation();
        }
    }

    /// <summary>
    /// 选择某个cell
    /// </summary>
    public void SelectCategoryCell(SkillCategoryCell cell)
    {
        // Checks the new cell first, then unchecks the previous one (the opposite of the new
        // cell's true state) unless it is the same cell.
        cell.IsCheck = true;
        if (curSelectedCell != null && !curSelectedCell.Equals(cell))
        {
            curSelectedCell.IsCheck = !cell.IsCheck;
        }
        curSelectedCell = cell;
    }

    public void showCategoryAnimation()
    {
        // The panel turns active at once and fades from 0.3 to 1 over 0.08 seconds; DOKill stops
        // any running hide fade so its completion cannot turn the panel off afterwards.
        isCategoryViewShowing = true;
        canvasGroup.alpha = 0.3f;
        canvasGroup.DOKill();
        float t = 0.08f;
        canvasGroup.DOFade(1, t);
    }

    public void hideCategoryAnimation()
    {
        // The panel turns inactive only when the 0.08-second fade ends, so isCategoryViewShowing
        // stays true during the fade.
        canvasGroup.alpha = 1;
        canvasGroup.DOKill();
        float t = 0.08f;
        canvasGroup.DOFade(0, t).OnComplete(()=>{
            isCategoryViewShowing = false;
        });
    }

    /// <summary>
    /// 删除所有类型的cell
    /// </summary>
    public void destroyCategoryCells()
    {

        foreach (SkillCategoryCell categoryCell in categoryCellList)
        {
            categoryCell.destorySelf();
        }
        // The selection is cleared along with the cells, so SelectCategoryCell never touches a
        // destroyed cell.
        this.curSelectedCell = null;
        this.categoryCellList.Clear();
    }
    #endregion 
    #region skillCategoryItem
    public void destroyAllCategoryItem()
    {
        foreach (SkillCategoryItem item in skillItems)
        {
            item.destroy();
        }
        this.skillItems.Clear();
    }

    public SkillCategoryItem createCategoryItem(int type,List<SkillInfo> skillInfos)
    {

        GameObject cellGo = Object.Instantiate(ui_skillCategoryItem.gameObject) as GameObject;
        cellGo.transform.SetParent(ui_skillCategoryContent);
        cellGo.transform.localScale = Vector3.one;
        cellGo.transform.localPosition = Vector3.zero;
        SkillCategoryItem skillCategoryItem = new SkillCategoryItem();
        // The item takes the current skillListType, which decides what its cells do when clicked.
        skillCategoryItem.DoStart(cellGo,skillListType);
        List<SkillModel> skillModels = new List<SkillModel>();
        foreach (SkillInfo skill in skillInfos)
        {
            // Each SkillInfo is wrapped in a new SkillModel before the item builds its cells.
            SkillModel skillModel = new SkillModel(skill);
            skillModels.Add(skillModel);
        }
        skillCategoryItem.updateData(type, skillModels);
        return skillCategoryItem;
    }
    #endregion
    private void reDisplayCategoryContentView()
    {
        UIScrollRectEx bgController = ui_bgCategory.gameObject.GetComponent<UIScrollRectEx>();
        // The scroll offset is read before relisting and restored after repositioning, so
        // rebuilding the buttons does not move the view; vertical scrolling is then turned off and
        // the panel height set to its content's height.
        float offset = bgController.GetOffset();
        bgController.ReListChildern();
        bgController.Reposition(false, true);
        bgController.GotoOffset(offset);
        bgController.gameObject.getComponent<ScrollRect>().vertical = false;
        bgController.GetComponent<RectTransform>().sizeDelta= new Vector2(bgController.GetComponent<RectTransform>().sizeDelta.x,bgController.ContentView.GetComponent<RectTransform>().sizeDelta.y);

    }

    public void onSkillUpdate(BaseEvent evt)
    {
        // Same guard as refreshSkillList; this one is bound to onRefreshSkillListView.
        if (this.gameObject != null && this.gameObject.activeSelf == true)
            refreshView();
    }


}
