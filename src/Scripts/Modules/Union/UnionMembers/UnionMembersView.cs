/*
 * Screen listing all union members. On load it registers itself with UnionMembersCtr, sets the
 * canvas camera and header texts, and shows the no-members tip until a list arrives.
 * displayMemberList rebuilds one row per member from a template, keeps the scroll offset, and
 * refreshes the pinned row for the player. Closing resets the controller's model and pops the
 * scene.
 */
using DG.Tweening;
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UnionMembersView : UIView<UnionMembersView>
{
    [AutoAssign] public Transform ui_UnionMembersView;
    [AutoAssign] public Text ui_TitleText;
    [AutoAssign] public Button ui_BackButton;
    [AutoAssign] public Button ui_HelpBtn;
    [AutoAssign] public Text ui_titleTxt1;
    [AutoAssign] public Text ui_titleTxt2;
    [AutoAssign] public Text ui_titleTxt3;
    [AutoAssign] public Text ui_titleTxt4;
    [AutoAssign] public Text ui_titleTxt5;
    [AutoAssign] public Text ui_titleTxt6;
    [AutoAssign] public Text ui_titleTxt7;
    [AutoAssign] public Text ui_titleTxt8;
    [AutoAssign] public Text ui_NOMemberTipTxt;
    [AutoAssign] public Transform ui_MemberListPanel;
    [AutoAssign] public Transform ui_memberCell;
    [AutoAssign] public Transform ui_MemberListContent;
    [AutoAssign] public Transform ui_MemberListView;
    [AutoAssign] public Transform ui_MyMemberCell;

    /// <summary>
    /// Row component for the player's own pinned row; it is reused for every redraw.
    /// </summary>
    private MemberCellComponent myMemberCom;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);

        // Lets the controller's response handler and gotoMydata reach this view.
        SingletonEx<UnionMembersCtr>.instance.view = this;

        RootObject.SetActive(true);
        //根据显示屏幕大小对其调整
        ui_UnionMembersView.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;

        ui_TitleText.text = BeanFactory.getLanguageContent(20103);//成员列表

        ui_BackButton.onClick.AddListener(onCloseClick);
        ui_HelpBtn.onClick.AddListener(onhelp);
        ui_titleTxt1.text = BeanFactory.getLanguageContent(10123);
        ui_titleTxt2.text = BeanFactory.getLanguageContent(20104);
        ui_titleTxt3.text = BeanFactory.getLanguageContent(20105);
        ui_titleTxt4.text = BeanFactory.getLanguageContent(10053);
        ui_titleTxt5.text = BeanFactory.getLanguageContent(19806003);
        ui_titleTxt6.text = BeanFactory.getLanguageContent(20091);
        ui_titleTxt7.text = BeanFactory.getLanguageContent(20106);
        ui_titleTxt8.text = BeanFactory.getLanguageContent(20107);

        // Empty state until the controller calls displayMemberList.
        ui_NOMemberTipTxt.gameObject.SetActive(true);
        ui_MemberListPanel.gameObject.SetActive(false);

        // DoStart runs only once here; displayMemberList calls initData on this component again
        // for each redraw.
        myMemberCom = new MemberCellComponent();
        myMemberCom.DoStart(ui_MyMemberCell.gameObject);
    }


    //关闭当前界面
    public void onCloseClick()
    {  
        // Dropping the model means the next opening starts with memberList null and waits for a
        // fresh response.
        SingletonEx<UnionMembersCtr>.instance.Model = new UnionMembersModel();
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    //帮助
    public void onhelp()
    {
        SingletonEx<CommonCtr>.instance.showTextTipWithNOBtn(19815009, 19815005);
    }


    //显示成员列表
    public void displayMemberList()
    {
        //清理老的LIST
        for (int i = 0; i < ui_MemberListContent.childCount; i++)
        {
            // DestroyImmediate removes the child at once, so childCount drops; stepping i back
            // keeps the loop on index 0 until no children are left.
            Object.DestroyImmediate(ui_MemberListContent.GetChild(i).gameObject);
            i--;
        }

        if (SingletonEx<UnionMembersCtr>.instance.Model.memberList != null && SingletonEx<UnionMembersCtr>.instance.Model.memberList.Count>0)
        {
            ui_NOMemberTipTxt.gameObject.SetActive(false);
            ui_MemberListPanel.gameObject.SetActive(true);

            // The template stays hidden; every clone is activated on its own.
            ui_memberCell.gameObject.SetActive(false);
            foreach (UnionMemberInfo info in SingletonEx<UnionMembersCtr>.instance.Model.memberList)
            {
                GameObject obj = UnityEngine.Object.Instantiate(ui_memberCell.gameObject) as GameObject;
                obj.SetActive(true);
                // Scale and position are reset after parenting so the layout and scroll component
                // control where the clone goes.
                obj.transform.SetParent(ui_MemberListContent);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;

                MemberCellComponent mCom = new MemberCellComponent();
                mCom.DoStart(obj);
                mCom.initData(info, MemberCellComponent.InfoType.other);
            }

            UIScrollRectEx memberListScrollEx = ui_MemberListView.gameObject.GetComponent<UIScrollRectEx>();

            // Saves the offset before the rebuild and restores it afterward, so a refresh does not
            // jump the list back to the top.
            float ListScollsOffset = memberListScrollEx.GetOffset();
            memberListScrollEx.ReListChildern();
            memberListScrollEx.Reposition(true, true);
            memberListScrollEx.GotoOffset(ListScollsOffset);

            showMyMemberInfo();
        }
        else
        {
            ui_NOMemberTipTxt.gameObject.SetActive(true);
            ui_MemberListPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the pinned row when the player is not in the list.
    /// </summary>
    public void showMyMemberInfo()
    {
        UnionMemberInfo my = SingletonEx<UnionMembersCtr>.instance.getMyMemberInfo();
        if (my == null || myMemberCom == null)
        {
            ui_MyMemberCell.gameObject.SetActive(false);
        }
        else
        {
            ui_MyMemberCell.gameObject.SetActive(true);
            myMemberCom.initData(my, MemberCellComponent.InfoType.mine);
        }
    }

    public void positionToMyData()
    {
        int index = SingletonEx<UnionMembersCtr>.instance.getMyMemberInfoIndex();
        // goToIndex gets the index in the sorted list, which matches the order of the rows built
        // above.
        if (index > -1)
        {
            UIScrollRectEx memberListScrollEx = ui_MemberListView.gameObject.GetComponent<UIScrollRectEx>();
            memberListScrollEx.goToIndex(index);
        }
    }
}
