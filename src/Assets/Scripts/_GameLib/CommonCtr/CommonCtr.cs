/*
 * Serves as the shared controller for common UI and forwards requests to the CommonView in the
 * public view field. Most methods first check that view, its RootObject and the panel they need
 * exist; otherwise they do nothing, or return null or an empty string. Popups are cloned from
 * second- or third-level templates on view, wrapped in a PopUpView and pushed onto popViewStack,
 * and the hide methods pop and reset them. Init must run before any popup call, because it creates
 * the stack.
 */
using Message;
using System.Collections.Generic;
using UnityEngine;


public class CommonCtr : Controller<CommonCtr>
{
    /// <summary>
    /// The getter never returns null. A missing model, including one cleared by assigning null, is
    /// replaced by a new empty CommonModel on the next read.
    /// </summary>
    public CommonModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new CommonModel();
            }
            return _model;
        }
        set
        {
            _model = value;
        }
    }

    /// <summary>
    /// Runs the base controller setup, then creates the popup stack and starts the server notify
    /// service. Every popup method relies on the stack existing.
    /// </summary>
    public override void Init()
    {
        base.Init();

        popViewStack = new Stack<PopUpView>();

        SingletonEx<ServerNotifyMgr>.instance.initService();
    }

    public void OpenStarSpacebg(bool isopen)
    {
        view.OpenStarSpacebg(isopen);
    }

    /// <summary>
    /// Does nothing when the multi confirm box is missing. view itself is not checked, so it must
    /// already be set.
    /// </summary>
    public void ShowConfirmBox(string msg)
    {
        if (null != view.ui_multi_Confirmbox)
        {
            view.ShowConfirmBox(msg);
        }
    }

    /// <summary>
    /// The showSecondView overloads differ only in how the title is given: an EnumPopupTitleType, a
    /// language id or a plain string (null by default). Each clones the second-level template and
    /// returns the PopUpView that setTitle gives back.
    /// </summary>
    public PopUpView showSecondView<T>(T content, EnumPopupTitleType type)
    {
        return showSecondViewContent<T>(content).setTitle(type);
    }

    public PopUpView showSecondView<T>(T content, int languageId)
    {
        return showSecondViewContent<T>(content).setTitle(languageId);
    }

    /// <summary>
    /// 传入显示可以接受Strig或这EnumPopupTitleType的枚举值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="content"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public PopUpView showSecondView<T>(T content, string title = null)
    {
        return showSecondViewContent<T>(content).setTitle(title);
    }

    private PopUpView showSecondViewContent<T>(T content)
    {
        return showPopUpView<T>(content, true);
    }

    /// <summary>
    /// Third-level counterparts of showSecondView, cloning ui_thirdPopView instead of
    /// ui_secondPopView.
    /// </summary>
    public PopUpView showThirdView<T>(T content, EnumPopupTitleType type)
    {
        return showThirdViewContent<T>(content).setTitle(type);
    }

    public PopUpView showThirdView<T>(T content, int languageId)
    {
        return showThirdViewContent<T>(content).setTitle(languageId);
    }

    /// <summary>
    /// 传入显示可以接受Strig或这EnumPopupTitleType的枚举值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="content"></param>
    /// <param name="title"></param>
    /// <returns></returns>
    public PopUpView showThirdView<T>(T content, string title = null)
    {
        return showThirdViewContent<T>(content).setTitle(title);
    }
    /// <summary>
    /// Public, so callers can get a third-level popup with content but no title set.
    /// </summary>
    public PopUpView showThirdViewContent<T>(T content)
    {
        return showPopUpView<T>(content, false);
    }

    /// <summary>
    /// Each call instantiates a new copy of the chosen template, starts a fresh PopUpView on it,
    /// fills its content and pushes it, which makes the newest popup the stack top.
    /// </summary>
    private PopUpView showPopUpView<T>(T content, bool isSecond = true)
    {
        PopUpView v = null;

        GameObject clone = isSecond ? GameObject.Instantiate(view.ui_secondPopView.gameObject) : GameObject.Instantiate(view.ui_thirdPopView.gameObject);

        v = new PopUpView();
        v.DoStart(clone);
        v.setContent<T>(content);

        popViewStack.Push(v);

        return v;
    }

    /// <summary>
    /// Builds a full third-level popup from a title, content, type, button labels and ok, cancel
    /// and close handlers, and defaults to two buttons. Returns null without creating anything when
    /// view or its root is missing, so callers must check the result.
    /// </summary>
    public PopUpView ShowThirdView<T>(string title, T content, PopupType type = PopupType.DoubleBtn,
                string okStr = null, UnityEngine.Events.UnityAction okHandle = null,
                string cancelStr = null, UnityEngine.Events.UnityAction cancelHandle = null, UnityEngine.Events.UnityAction closeHandle = null)
    {
        if (view != null && view.RootObject != null)
        {
            GameObject clone = GameObject.Instantiate(view.ui_thirdPopView.gameObject);
            PopUpView v = new PopUpView();
            v.DoStart(clone);
            v.ShowThirdView<T>(title, content, type, okStr, okHandle, cancelStr, cancelHandle, closeHandle);
            popViewStack.Push(v);

            return v;
        }

        return null;
    }

    /// <summary>
    /// Forwards only when view, its root and the give-up tile view all exist.
    /// </summary>
    public void giveUpTile(EnumMapElementType type, Vector2 coord) { 
        if(view!=null &&  view.RootObject != null && view.giveUpTileView != null){  
            view.giveUpTileView.giveUpTile(type,coord);
        }
    }

    /// <summary>
    /// Pops and resets every open popup, newest first, until the stack is empty.
    /// </summary>
    public void hideAllPopUpView()
    {
        while (popViewStack.Count > 0)
        {
            hidePopUpView();
        }
    }

    /// <summary>
    /// Closes only the newest popup and leaves an empty stack as it is.
    /// </summary>
    public void hidePopUpView()
    {
        if (popViewStack.Count > 0)
        {
            PopUpView v = popViewStack.Pop();
            v.reset();
        }
    }

    /// <summary>关闭这个弹框 (它的关闭动画期间又打开的弹框留在栈里)</summary>
    public void hidePopUpView(PopUpView v)
    {
        // Entries above v are moved to a temporary stack, and popping them back afterwards
        // restores their order. Example: bottom-to-top A, B, C with v = A moves C and B out, pops
        // and resets A, then pushes B and C back. If v is not in the stack, every entry is moved
        // out, nothing is hidden, and all are put back unchanged.
        Stack<PopUpView> above = new Stack<PopUpView>();
        while (popViewStack.Count > 0 && popViewStack.Peek() != v)
        {
            above.Push(popViewStack.Pop());
        }
        hidePopUpView();
        while (above.Count > 0)
        {
            popViewStack.Push(above.Pop());
        }
    }

    /// <summary>
    /// charLimit defaults to 0 and is passed on to the input component.
    /// </summary>
    public void showInputText(string title, string placeholderStr, UnityEngine.Events.UnityAction<string> callBackHandle, int charLimit = 0)
    {
        if (view != null && view.RootObject != null && view.ui_InputTextPanel != null)
        {
            view.commonInputTextComp.show(title, placeholderStr, callBackHandle, charLimit);
        }
    }

    /// <summary>
    /// Returns the input component's current text, or an empty string when the view, root or input
    /// panel is missing.
    /// </summary>
    public string getInputText()
    {
        if (view != null && view.RootObject != null && view.ui_InputTextPanel != null)
        {
            return view.commonInputTextComp.getInputStr();
        }
        return string.Empty;
    }

    /// <summary>
    /// Runs under the same three checks as showInputText.
    /// </summary>
    public void showRollNotifier(string str)
    {
        if (view != null && view.RootObject != null && view.ui_InputTextPanel != null)
        {
            view.rollNoyifierComp.addNotify(str);
        }
    }

    /// <summary>
    /// Shows a tip panel with no buttons from ready text; the overload below passes title and
    /// content ids to the tip component instead.
    /// </summary>
    public void showTextTipWithNOBtn(string title, string content)
    {
        if (view != null && view.RootObject != null && view.ui_TextTipsView != null)
        {
            view.TextTipViewComponent.displayText(title, content);
        }
    }

    public void showTextTipWithNOBtn(int titleId, int contentId)
    {
        if (view != null && view.RootObject != null && view.ui_TextTipsView != null)
        {
            view.TextTipViewComponent.displayText(titleId, contentId);
        }

    }

    //显示技能详细
    public void showSkillDetailWithConfig(int skillBaseId)
    {
        if (view != null && view.RootObject != null && view.ui_skillDetailView != null)
        {
            // Builds the SkillModel from a base skill id and -1, then shows the detail panel in
            // normal mode.
            SkillModel skill = new SkillModel(skillBaseId, -1);
            view.skillDetailView.updateData(skill, SkillDetailHandle.normal);
            view.skillDetailView.showNormalView();
        }
    }

    //显示技能详细
    public void showSkillDetailWithUserHero(Hero hero, int skillPos)
    {
        if (view != null && view.RootObject != null && view.ui_skillDetailView != null)
        {
            // Here the model comes from the hero's skill at skillPos.
            SkillModel skill = new SkillModel(hero, skillPos);
            view.skillDetailView.updateData(skill, SkillDetailHandle.normal);
            view.skillDetailView.showNormalView();
        }
    }

    //显示技能详细
    public void showSkillDetailWithSkillInfo(SkillInfo skillInfo)
    {
        if (view != null && view.RootObject != null && view.ui_skillDetailView != null)
        {
            // Here the model is built straight from a SkillInfo.
            SkillModel skill = new SkillModel(skillInfo);
            view.skillDetailView.updateData(skill, SkillDetailHandle.normal);
            view.skillDetailView.showNormalView();
        }
    }

    //显示技能详细
    //技能自学所用
    public void showSkillDetailWithHeroStudy(SkillInfo skillInfo, long heroId, int skillPos)
    {
        if (view != null && view.RootObject != null && view.ui_skillDetailView != null)
        {
            // Uses heroStudy mode and passes heroId and skillPos to the study view instead of
            // showing the normal view.
            SkillModel skill = new SkillModel(skillInfo);
            view.skillDetailView.updateData(skill, SkillDetailHandle.heroStudy);
            view.skillDetailView.showHeroStudySkill(heroId, skillPos);
        } 
    }

    /// <summary>
    /// Decompose mode; decomposeHeroId defaults to -1 and is passed on to showDecomposeSkill.
    /// </summary>
    public void ShowSkillDetailByDecompose(int skillBaseId, long decomposeHeroId = -1)
    {
        if (view != null && view.RootObject != null && view.ui_skillDetailView != null)
        {
            SkillModel skill = new SkillModel(skillBaseId, -1);
            view.skillDetailView.updateData(skill, SkillDetailHandle.decompose);
            view.skillDetailView.showDecomposeSkill(decomposeHeroId);
        }
    }

    /// <summary>
    /// Opens the union mark creation component with the star id, point and target name, only when
    /// its panel exists.
    /// </summary>
    public void showCreatUnionMarkView(int starId, Point point, string targName)
    {
        if (view != null &&
            view.RootObject != null &&
            view.ui_CreatUnionMarkView != null)
        {
            view.createUnionMarkComponent.init(starId, point, targName);
        }
    }

    public void showUnionMarkDetailView(UnionMarkInfo info,bool isGuest)
    {
        if (view != null &&
            view.RootObject != null &&
            view.ui_UnionMarkDetailPanel != null)
        {
            view.unionMarkDetailComponent.showDetailData(info, isGuest);
        }
    }

    //展示奖励列表
    public void showAwardTipsView(List<PropItemInfo> list)
    {
        if (view != null &&
            view.RootObject != null &&
            view.ui_AwardTipsView != null)
        {
            view.awardTipsComp.display(list);
        }
    }

    //显示修改界面
    public void showMapMarkModifyPanel(MapMark mark)
    {
        if (view != null &&
            view.RootObject != null &&
            view.ui_MapMarkModifyPanel != null)
        {
            view.modifyMapMarkComp.display(mark);
        }
    }

    /// <summary>
    /// A disabled camera is enabled and its GameObject activated before it is returned, so the
    /// result is either enabled or null.
    /// </summary>
    public Camera GetUICamera(UICameraEnum type)
    {
        Camera cam = view.GetCamera(type);

        if (cam != null && !cam.enabled)
        {
            cam.enabled = true;
            cam.gameObject.SetActive(true);
        }
        return cam;
    }

    /// <summary>
    /// Only the Camera component is disabled and its GameObject stays active, so a later
    /// GetUICamera turns it back on. There is no null check here, so the camera for type must
    /// exist.
    /// </summary>
    public void CloseUICamera(UICameraEnum type)
    {
        Camera cam = view.GetCamera(type);

        if (cam.enabled)
        {
            cam.enabled = false;
        }
    }

    /// <summary>
    /// Forwards without the view check that ChangeInputStatus makes.
    /// </summary>
    public void ChangeListener(bool isOpen)
    {
        view.ChangeListener(isOpen);
    }

    public void ChangeInputStatus(bool isOpen)
    {
        if (view == null)
        {
            return;
        }
		
        view.ChangeInputStatus(isOpen);
    }

    public void hide()
    {
        view.hide();
    }

    public void ShowConfirmBox(string msg, string leftBtnText, string RightBtnText, OnNotifyEvent leftClick, OnNotifyEvent rightClick)
    {
        if (null != view.ui_multi_Confirmbox)
        {
            view.ShowConfirmBox(msg, leftBtnText, RightBtnText, leftClick, rightClick);
        }
    }

    /// <summary>
    /// Returns early without a view. Otherwise each true must later be matched by a false, since
    /// the loading circle counts show calls and stays visible while the count is above zero.
    /// </summary>
    public void ShowLoadingUI(bool visible)
    {
        if (view == null)
        {
            return;
        }
        ShowLoad_Circle(visible);
    }

    /// <summary>
    /// Passes the default description and button text ids.
    /// </summary>
    public void showUseGoldView(long remainTime, int costGold, OnNotifyEvent onClick)
    {
        showUseGoldView(remainTime, costGold, onClick, "100011", "100013");
    }

    /// <summary>
    /// Needs both the use-gold panel and the touch view; if either is missing, nothing is shown.
    /// </summary>
    public void showUseGoldView(long remainTime, int costGold, OnNotifyEvent onClick, string desc, string btnText)
    {
        if (null != view.ui_useGoldView && null != view.ui_touchView)
        {
            view.showUseGoldView(remainTime, costGold, onClick, desc, btnText);
        }
    }

    /// <summary>
    /// 显示需要使用touch的界面
    /// </summary>
    /// <param name="onClicked"></param>
    public void showTouchView(Transform ts, OnNotifyEvent onClicked)
    {
        showTouchView(ts, Vector3.zero, onClicked);
    }

    /// <summary>
    /// Reparents ts under the touch view, then sets its local scale to one, its world rotation to
    /// identity and its local position to localPos. Nothing happens when ts or the touch view is
    /// null.
    /// </summary>
    public void showTouchView(Transform ts, Vector3 localPos, OnNotifyEvent onClicked)
    {
        if (null != view.ui_touchView && ts != null)
        {
            ts.SetParent(view.ui_touchView.transform);
            ts.localScale = new Vector3(1f, 1f, 1f);
            ts.rotation = Quaternion.identity;
            ts.localPosition = localPos;
            view.showTouchView(onClicked);
        }
    }

    //通用提示界面
    public void showPopTip(string msg)
    {
        if (null != view.ui_popTipView)
        {
            view.ShowPopTipLabel(msg);
        }
    }

    /// <summary>
    /// The ShowTip overloads show the single tip panel with or without a click callback.
    /// </summary>
    public void ShowTip(string msg, OnNotifyEvent onClick)
    {
        if (null != view.ui_single_mTipPanel)
        {
            view.ShowSingleTip(msg, onClick);
        }
    }

    public void showModel(Transform viewTS)
    {
    }

    public void ShowTip(string msg)
    {
        if (null != view.ui_single_mTipPanel)
        {
            view.ShowSingleTip(msg);
        }
    }

    /// <summary>
    /// Logs an error and returns when the label panel is missing.
    /// </summary>
    public void ShowTipLabel(string msg)
    {
        if (view.ui_single_mTipPanelLabel == null)
        {
            Debug.LogError("...ui_single_mTipPanelLabel is null ......................ShowSingleLabel");
            return;
        }
        if (null != view.ui_single_mTipPanelLabel)
        {
            view.ShowSingleLabel(msg);
        }
    }

    /// <summary>
    /// Forwards to the counted loading circle and does nothing when the view or the circle is
    /// missing.
    /// </summary>
    public void ShowLoad_Circle(bool visible)
    {
        if (view == null || view.mLoadingCircle == null)
        {
            return;
        }
        view.mLoadingCircle.ShowLoading(visible);
    }

    /// <summary>
    /// Both guards check this instance's view, but the call goes through
    /// SingletonEx&lt;CommonCtr&gt;.instance.view.
    /// </summary>
    public void createNewbie(GameObject go)
    {
        if (view != null && view.RootObject != null)
        {
            SingletonEx<CommonCtr>.instance.view.createNewbie(go);
        }
    }

    public void displayGuide()
    {
        if (view != null && view.RootObject != null)
        {
            SingletonEx<CommonCtr>.instance.view.displayGuide();
        }
    }

    /// <summary>
    /// Returns the guide view transform, or null when view or its root is missing.
    /// </summary>
    public Transform getNewBieTans()
    {
        if (view != null && view.RootObject != null)
        {
            return view.ui_GuideView;
        }
        return null;
    }

    /// <summary>
    /// Clears the loading circle's show count and hides it, whatever show calls are still
    /// outstanding.
    /// </summary>
    public void ResetCircle() {
        if (view == null || view.mLoadingCircle == null)
        {
            return;
        }
        view.mLoadingCircle.ResetCircel();
    }

    private CommonModel _model;
    /// <summary>
    /// Open popups with the newest on top; Init creates it.
    /// </summary>
    public Stack<PopUpView> popViewStack;
    public CommonView view;

    public bool loadMain = false;
}
