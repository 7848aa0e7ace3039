/*
 * One quality group in the skill list. It sets its quality image, copies a hidden template cell
 * into ui_skillContent for each SkillModel, then sizes the scroll view and its own rect to fit the
 * grid. DoStart must run first, because it hides the template and creates skillCellList. The
 * skillListType given to DoStart decides what a cell click does: in skillPool it opens the skill
 * detail, and in studyPool it checks the cell's study status against the hero being taught and
 * either opens the study detail or shows a notice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
using Data;

/// <summary>
/// 一个item 代表一种 技能种类
/// </summary>
public class SkillCategoryItem: ComponentEx
{
    public Transform ui_skillScrollView;
    public Transform ui_skillCell;
    public Vector2 Size
    {
        get
        {
            return size;
        }
    }
    public Image ui_quanlityImage;
    public Transform ui_skillContent;
    public List<SkillCell> skillCellList;
    private Vector2 size;
    /// <summary>
    /// Status of the studyPool cell clicked last; each click callback writes it just before
    /// studySkillWithHero reads it.
    /// </summary>
    EnmuStudySkillStatus skillStatus;                                            // 红色学习状态    
    public int curType;
    public EnumSkillListType skillListType = EnumSkillListType.skillPool;
    

    public void  DoStart(GameObject go,EnumSkillListType skillListType)
    {
        this.AutoSetGoProperty(this, go);
        this.skillListType = skillListType;
        gameObject.SetActive(true); 
        // The template cell stays hidden; only the copies made by createSkillCell are shown.
        ui_skillCell.gameObject.SetActive(false);
        skillCellList = new List<SkillCell>();
    }

    /// <summary>
    /// 根据参数设置UI界面 传入技能列表 
    /// </summary>
    public void updateData(int type, List<SkillModel> list)
    {
        this.curType = type;
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_quanlityImage, ToolsEx.getSkillCategoryImageName(type));
        // New cells are added to skillCellList next to any existing ones, so calling this twice
        // without destroyAllSkillCell keeps the old cells as well.
        foreach(SkillModel skillModel in list)
        {
            SkillCell skill = createSkillCell(skillModel);
            skillCellList.Add(skill);
        }
        // With no skills, the layout and sizes are left unchanged.
        if (list.Count <= 0)
            return;
        gameObject.getOrAddComponent<ZUIGridLayoutGroup>().AutoLayout = true;
        gameObject.getOrAddComponent<ZUIGridLayoutGroup>().AutoLayout = true;
        gameObject.getOrAddComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
        gameObject.getOrAddComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
        // Height comes from the last child: its distance below the content origin plus half its
        // height, e.g. a last cell at y -250 with height 100 gives 300. That height goes to both
        // the scroll view and this item; the scroll view takes the content's width and the item
        // keeps its own width.
        Vector3 lastPos = ui_skillContent.GetChild(ui_skillContent.childCount - 1).localPosition;
        Vector2 cellSize = ui_skillContent.GetChild(ui_skillContent.childCount - 1).gameObject.GetComponent<RectTransform>().sizeDelta;
        Vector2 newSize;
        Vector2 curSizeDelta = ui_skillContent.GetComponent<RectTransform>().sizeDelta;
        newSize.x = curSizeDelta.x;
        newSize.y = Mathf.Abs(lastPos.y) + cellSize.y*0.5f;
        ui_skillScrollView.GetComponent<RectTransform>().sizeDelta = newSize;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, newSize.y);
        size = new Vector2(100, 100);
    }

    /// <summary>
    /// 删除所有的技能cell
    /// </summary>
    public void destroyAllSkillCell()
    {
        foreach(SkillCell skillCell in this.skillCellList)
        {
            skillCell.destroy();
        }
        skillCellList.Clear();
    }
    #region skillCell

    /// <summary>
    /// 创建技能cell
    /// </summary>
    /// <param name="SkillModel"></param>
    public SkillCell createSkillCell(SkillModel skillModel)
    {
        GameObject cellGo = Object.Instantiate(ui_skillCell.gameObject) as GameObject;
        cellGo.transform.SetParent(ui_skillContent);
        cellGo.transform.localScale = Vector3.one;
        cellGo.transform.localPosition = Vector3.zero;
        // updateData runs before the callback is set because BaseSkillItem.updateData clears
        // handleCall.
        SkillCell skillCell = new SkillCell();
        skillCell.DoStart(cellGo);
        skillCell.updateData(skillModel);
        // 根据item不同类型给skillButton增加不同的回调函数
        switch (skillListType)
        {
            case EnumSkillListType.skillPool:
                skillCell.baseSkillItem.handleCall = showSkillDetail ;
                break;
            case EnumSkillListType.studyPool:
                // The status is worked out once, when the cell is made, and captured; the lambda
                // copies it into skillStatus on each click, so studySkillWithHero sees the clicked
                // cell's status and not that of the last cell built.
                EnmuStudySkillStatus cellStatus = skillCell.showStudyStatus();
                skillStatus = cellStatus;
                skillCell.baseSkillItem.handleCall = (BaseSkillItem item) =>
                {
                    skillStatus = cellStatus;
                    studySkillWithHero(item);
                };
                break;
        }
        return skillCell;
    }
    #endregion
    /// <summary>
    /// The cells are destroyed before the item's own object.
    /// </summary>
    public void destroy()
    {
        destroyAllSkillCell();
        GameObject.DestroyImmediate(this.gameObject);
    }

    #region function
    /// <summary>
    /// Only avalid opens the study detail, for the hero and slot held in StudySkillListCtr's model;
    /// isStudy and isNotConfirm show a two-argument notice with the same text keys SkillCell uses
    /// for its label; any other value does nothing.
    /// </summary>
    public void studySkillWithHero(BaseSkillItem item)
    {
        switch (skillStatus)
        {
            case EnmuStudySkillStatus.avalid:
                SingletonEx<CommonCtr>.instance.showSkillDetailWithHeroStudy(item.skillModel.skillInfo, SingletonEx<StudySkillListCtr>.instance.Model.heroId,
                    SingletonEx<StudySkillListCtr>.instance.Model.skillPos);
                break;
            case EnmuStudySkillStatus.isStudy:
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10184),2);
                break;
            case EnmuStudySkillStatus.isNotConfirm:
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(10304), 2);
                break;
            default:
                break;
        }
    }

    public void showSkillDetail(BaseSkillItem item)
    {
        SingletonEx<CommonCtr>.instance.showSkillDetailWithSkillInfo(item.skillModel.skillInfo);
    }
    #endregion
}
