/*
 * Shows another player's details in a popup scene, reading everything from PowerDetailCtr's shared
 * model rather than keeping its own copy. OnLoadCompleted binds the UI, registers the view with
 * the controller, fills the texts and sets up the PopUpViewComp that CloseCurView relies on.
 * Button handlers send requests through PowerDetailCtr and UnionMembersCtr, open other screens, or
 * clone the hidden job panel template into ui_SetJobObj. Closing resets the shared model and pops
 * the scene, and any action the caller supplied runs after that.
 */
using Data.Beans;
using Message;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PowerDetailView : UIView<PowerDetailView>
{
    public Transform ui_Content;
    private PopUpViewComp comp;
    private SetJobPanelComponent component;
    public Text ui_DetailBelongTitle;
    public Text ui_DetailShengwang;
    public Text ui_DetailTitleText;
    public Text ui_DetailUnionJob;
    public Text ui_DetailUnionName;
    public Text ui_DetailUserName;
    public Transform ui_MemBerDetailPanel;
    public Button ui_MemberPanelClose;
    public Transform ui_PowerDetailView;
    public Transform ui_SetJobObj;
    public Transform ui_SetJobPanel;
    public Text ui_ShengwangTitle;
    public Text ui_introduceTitle;
    public Text ui_UserDes;
    public Button ui_AddBlackBtn;
    public Button ui_SetJobBtn;
    public Button ui_PutoutBtn;
    public Button ui_SendMailBtn;
    public Text ui_AddBlackBtnTxt;
    public Text ui_SetJobBtnTxt;
    public Text ui_PutoutBtnTxt;
    public Text ui_SendMailBtnTxt;

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        UIView<PowerDetailView>.AutoSetGoProperty(this);
        // Registering here lets the controller's blacklist listener and closeView reach this
        // instance.
        SingletonEx<PowerDetailCtr>.instance.view = this;
        this.RootObject.SetActive(true);
        // The canvas renders with the main UI camera taken from CommonCtr.
        this.ui_PowerDetailView.gameObject.GetComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        this.ui_MemberPanelClose.onClick.AddListener(new UnityAction(this.closeClick));
        this.ui_AddBlackBtn.onClick.AddListener(new UnityAction(this.onAddBlackClick));
        this.ui_SetJobBtn.onClick.AddListener(new UnityAction(this.onSetJobClick));
        this.ui_PutoutBtn.onClick.AddListener(new UnityAction(this.onkickClick));
        this.ui_SendMailBtn.onClick.AddListener(new UnityAction(this.onSendMailClick));
        this.ui_DetailTitleText.text = BeanFactory.getLanguageContent(0x4e5a);
        this.ui_ShengwangTitle.text = BeanFactory.getLanguageContent(0x4e5b);
        this.ui_DetailBelongTitle.text = BeanFactory.getLanguageContent(0x4e5c);
        this.ui_introduceTitle.text = BeanFactory.getLanguageContent(0x4e5d);
        this.ui_AddBlackBtnTxt.text = BeanFactory.getLanguageContent(0x4e5e);
        this.ui_SetJobBtnTxt.text = BeanFactory.getLanguageContent(0x4e5f);
        this.ui_PutoutBtnTxt.text = BeanFactory.getLanguageContent(0x4e60);
        this.ui_SendMailBtnTxt.text = BeanFactory.getLanguageContent(0x4e61);
        // The union name text gains a Button, added if absent, so that clicking it opens that
        // union.
        this.ui_DetailUnionName.gameObject.getOrAddComponent<Button>().onClick.AddListener(new UnityAction(this.onUnionNameClick));
        this.displayDetailData();
        // The panel stays as a hidden template. onSetJobClick shows clones of it, not this object.
        this.ui_SetJobPanel.gameObject.SetActive(false);
        this.comp = new PopUpViewComp();
        this.comp.DoStart(this.ui_Content.gameObject);
    }

    public void CloseCurView(UnityAction action = null)
    {
        // The model reset and the scene pop happen inside the close callback, so action runs last,
        // after the popup is gone.
        this.comp.onCloseCurScene(delegate {
            this.popUpViewClose();
            if (action != null)
            {
                action();
            }
        });
    }

    private void closeClick()
    {
        this.CloseCurView(null);
    }

    public void displayDetailData()
    {
        // Without fetched info nothing here is updated.
        if (SingletonEx<PowerDetailCtr>.instance.Model.info != null)
        {
            this.ui_DetailUserName.text = SingletonEx<PowerDetailCtr>.instance.Model.info.userName;
            this.ui_DetailShengwang.text = SingletonEx<PowerDetailCtr>.instance.Model.info.shengwang + string.Empty;
            // A unionId of zero or below means no union, and a fixed language text is shown
            // instead of unionName.
            this.ui_DetailUnionName.text = (SingletonEx<PowerDetailCtr>.instance.Model.info.unionId <= 0L) ? BeanFactory.getLanguageContent(0x2728) : SingletonEx<PowerDetailCtr>.instance.Model.info.unionName;
            this.ui_DetailUnionJob.text = ToolsEx.getUnionJobStr(SingletonEx<PowerDetailCtr>.instance.Model.info.jobType);
            this.ui_UserDes.text = SingletonEx<PowerDetailCtr>.instance.Model.info.userDse;
            // Set-job and kick buttons appear only when the popup was opened from the union screen
            // and the target is in the viewer's own union. Even then they follow the viewer's
            // union rights. When opened from the world they are always hidden.
            if (SingletonEx<PowerDetailCtr>.instance.Model.openType == PowerDetailModel.OpenType.inWorld)
            {
                this.ui_SetJobBtn.gameObject.SetActive(false);
                this.ui_PutoutBtn.gameObject.SetActive(false);
            }
            else if (SingletonEx<PowerDetailCtr>.instance.Model.info.unionId == SingletonEx<DataMgr>.instance.user.myUnion.unionId)
            {
                this.ui_SetJobBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.setJob));
                this.ui_PutoutBtn.gameObject.SetActive(ToolsEx.hasUnionRight(ToolsEx.UnionRightType.kickMember));
            }
            else
            {
                this.ui_SetJobBtn.gameObject.SetActive(false);
                this.ui_PutoutBtn.gameObject.SetActive(false);
                Debug.LogError("dev 从联盟中打开，但是联盟ID 缺不相同");
            }
            // A blacklisted target gets no mail button, and the blacklist button is relabelled
            // because clicking it then removes them.
            if (SingletonEx<DataMgr>.instance.isInBlackListById(SingletonEx<PowerDetailCtr>.instance.Model.info.userId))
            {
                this.ui_SendMailBtn.gameObject.SetActive(false);
                this.ui_AddBlackBtnTxt.text = BeanFactory.getLanguageContent(0x4e65);
            }
            else
            {
                this.ui_SendMailBtn.gameObject.SetActive(true);
                this.ui_AddBlackBtnTxt.text = BeanFactory.getLanguageContent(0x4e5e);
            }
            // Checked last so it overrides the choices above: on one's own entry, the blacklist,
            // set-job and kick buttons are hidden.
            if (SingletonEx<PowerDetailCtr>.instance.Model.info.userId == SingletonEx<DataMgr>.instance.user.userId)
            {
                this.ui_AddBlackBtn.gameObject.SetActive(false);
                this.ui_SetJobBtn.gameObject.SetActive(false);
                this.ui_PutoutBtn.gameObject.SetActive(false);
            }
        }
    }

    public void onAddBlackClick()
    {
        // Toggles the blacklist entry. A blacklisted target is removed. Otherwise adding is
        // refused once the list has reached the limit value from getAnythingBean: with a limit of
        // 50 and 50 entries, a notice is shown and nothing is sent. Removal is never capped.
        DataHandleType add = DataHandleType.add;
        if (SingletonEx<DataMgr>.instance.isInBlackListById(SingletonEx<PowerDetailCtr>.instance.Model.info.userId))
        {
            add = DataHandleType.remove;
        }
        else if (BeanFactory.getAnythingBean(0x9a).value <= SingletonEx<DataMgr>.instance.getAllBlackList().Count)
        {
            SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(0x4ef3), 2f, true);
            return;
        }
        SingletonEx<PowerDetailCtr>.instance.reqBlackList(SingletonEx<PowerDetailCtr>.instance.Model.info.userId, add);
    }

    public void onkickClick()
    {
        // Only a member whose jobType is loser can be kicked, after a two-button confirmation
        // whose confirm calls sureKickCb. Anyone holding another job gets a single-button notice
        // instead.
        if (SingletonEx<PowerDetailCtr>.instance.Model.info.jobType != UnionJobType.loser)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(0x4e21), BeanFactory.getLanguageContent(0x4e63), PopupType.SingleBtn, null, null, null, null, null);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(0x4e21), BeanFactory.getLanguageContent(0x4e64), PopupType.DoubleBtn, null, new UnityAction(this.sureKickCb), null, null, null);
        }
    }

    public void sureKickCb()
    {
        SingletonEx<UnionMembersCtr>.instance.reqKickoutUnion(SingletonEx<PowerDetailCtr>.instance.Model.info.userId);
        // Closes right after sending, without waiting for the reply.
        this.CloseCurView(null);
    }

    public void onSendMailClick()
    {
        SingletonEx<SendMailCtr>.instance.openWriteMailView(SingletonEx<PowerDetailCtr>.instance.Model.info.userName, 0L, string.Empty);
    }

    public void onUnionNameClick()
    {
        SingletonEx<PowerDetailCtr>.instance.openUnionView(SingletonEx<PowerDetailCtr>.instance.Model.info.unionId);
    }

    public void onSetJobClick()
    {
        // Opens the panel only when the viewer's own unionJobType value is lower than the
        // target's. Otherwise a single-button notice is shown.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionJobType < SingletonEx<PowerDetailCtr>.instance.Model.info.jobType)
        {
            // Clears earlier clones. DestroyImmediate removes child 0 at once so childCount drops,
            // and i-- keeps the index at 0 until no children remain.
            for (int i = 0; i < this.ui_SetJobObj.childCount; i++)
            {
                UnityEngine.Object.DestroyImmediate(this.ui_SetJobObj.GetChild(i).gameObject);
                i--;
            }
            // A fresh clone of the template is made each time, set to unit scale and zero position
            // under ui_SetJobObj. Its component builds its buttons from the same shared model.
            GameObject obj = UnityEngine.Object.Instantiate<GameObject>(this.ui_SetJobPanel.gameObject);
            obj.SetActive(true);
            obj.transform.SetParent(this.ui_SetJobObj);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            this.component = new SetJobPanelComponent();
            this.component.DoStart(obj);
        }
        else
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(0x4e21), BeanFactory.getLanguageContent(0x4e62), PopupType.SingleBtn, null, null, null, null, null);
        }
    }

    private void popUpViewClose()
    {
        // A new model resets openType to inWorld and clears info before the next opening.
        SingletonEx<PowerDetailCtr>.instance.Model = new PowerDetailModel();
        Singleton<SceneManagerEx>.instance.PopScene(StrFixedScene.Scene_PowerDetail);
    }
}
