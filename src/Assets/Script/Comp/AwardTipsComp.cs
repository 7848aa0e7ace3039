/*
 * Shows reward pop-ups in stages and checks whether rewards can be taken. AwardTipModel sorts
 * incoming items into hero, skill and normal lists. display() drains them in that order: one hero
 * card, then all skill cells, then floating number tips released one per timer tick. Each stage
 * calls display() again when it ends, until nothing remains and the object hides. The static
 * canGetProps checks hero, currency and storage caps against DataMgr and answers through one
 * stored callback, which OKCallBack or CancelCallBack fires once and clears.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AwardTipsComp : ComponentEx
{
    public Transform ui_NumTipPanel;
    public Transform ui_NumTipShowContent;
    public Transform ui_NumTipItem;
    public Button ui_HeroTipPanel;
    public Transform ui_HeroCardPanel;
    public Transform ui_HeroTipShowContent;
    public Button ui_SkillTipPanel;
    public Transform ui_SkillTipContent;
    public Transform ui_skillTipCell;

    /// <summary>
    /// Holds what is still to be shown; display() removes items from it as each stage starts.
    /// </summary>
    private AwardTipModel _data;
    /// <summary>
    /// Id of the number-tip timer; 0 means no timer is running.
    /// </summary>
    private long timerId = 0;
    /// <summary>
    /// Queue of number tips still waiting; ss takes from its front.
    /// </summary>
    private List<TipCellModel> numTipTempData;

    /// <summary>
    /// Static, so it holds only the latest canGetProps caller; a newer call replaces one that has
    /// not been answered yet.
    /// </summary>
    static Action<bool> getPropCb;
    /// <summary>
    /// Binds fields from go and hides the root and every template; templates are only cloned, so
    /// they stay inactive. The empty model makes a bare display() call hide the object again at
    /// once.
    /// </summary>
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        this._data = new AwardTipModel();
        go.SetActive(false);
        ui_NumTipItem.gameObject.SetActive(false);
        ui_HeroTipPanel.gameObject.SetActive(false);
        ui_HeroCardPanel.gameObject.SetActive(false);
        ui_SkillTipPanel.gameObject.SetActive(false);
        ui_skillTipCell.gameObject.SetActive(false);
        ui_HeroTipPanel.onClick.AddListener(heroTipPanelClick);
        ui_SkillTipPanel.onClick.AddListener(skillTipPanelClick);
    }

    void heroTipPanelClick()
    {
        // In guide step 8, keeps the mask on and advances the guide before the panel closes and
        // the next stage is shown.
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 8)
        {
            SingletonEx<NewbieCtr>.instance.displayMask(true);
            SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent(5000020, SceneEx.Current.SceneName); // 新手引导进入下一步
        }
        ui_HeroTipPanel.gameObject.SetActive(false);
        display();
    }

    void skillTipPanelClick()
    {
        this.ui_SkillTipPanel.gameObject.SetActive(false);
        display();
    }

    /// <summary>
    /// Passing a list starts a fresh model; calling with no list continues the queue left in _data.
    /// Each branch returns after starting one stage, and that stage calls display() again when it
    /// ends.
    /// </summary>
    public void display(List<Message.PropItemInfo> list = null)
    {
        gameObject.SetActive(true);
        if (SingletonEx<NewbieCtr>.instance.isGuideOpen && SingletonEx<NewbieCtr>.instance.curIndex == 8)
        {
            SingletonEx<NewbieCtr>.instance.displayMask(true);
        }
        if (list != null)
        {
            _data = new AwardTipModel(list);
        }
        List<TipCellModel> tempList = new List<TipCellModel>();
        // Takes one hero at a time, so a reward of two heroes shows two cards one after another.
        var heroItem = _data.getHeroInfoWithDel();
        if (heroItem != null)
        {
            showHeroTips(heroItem);
            return;
        }
        // The skill and number lists are swapped for empty ones before showing, so the next
        // display() call does not show them again.
        tempList.AddRange(_data.skillPropList);
        _data.skillPropList = new List<TipCellModel>();
        if (tempList.Count > 0)
        {
            showSkillTips(tempList);
            return;
        }
        tempList.AddRange(_data.normalPropList);
        _data.normalPropList = new List<TipCellModel>();
        // Normal and limit items share one number-tip run.
        tempList.AddRange(_data.limitPropList);
        _data.limitPropList = new List<TipCellModel>();
        if (tempList.Count > 0)
        {
            showNumTips(tempList);
            return;
        }
        // Reached only when every list is empty.
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Any running timer is stopped before a new one starts, so two runs never feed from the queue
    /// at once. The list is kept by reference, and ss shrinks it.
    /// </summary>
    void showNumTips(List<TipCellModel> list)
    {
        numTipTempData = list;
        ui_NumTipPanel.gameObject.SetActive(true);
        if (timerId != 0)
        {
            Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
            timerId = 0;
        }
        // Ticks every 0.5 seconds with the item count passed along; a tick that finds the queue
        // empty stops the timer in ss.
        this.timerId = Singleton<TimeInfoMgr>.instance.AddTimer(0.5f, ss, list.Count, string.Empty);

    }

    /// <summary>
    /// Each call spawns one floating tip for the front item and removes it. Only the last item in
    /// the queue gets showAllNumTipOver. With 3 items, the first two float away silently, and the
    /// third closes the panel and calls display() after its 2-second tween.
    /// </summary>
    void ss()
    {
        if (numTipTempData != null && numTipTempData.Count > 0)
        {
            Action cb = null;
            if (numTipTempData.Count == 1)
            {
                cb = showAllNumTipOver;
            }
            GameObject obj = UnityEngine.Object.Instantiate<GameObject>(ui_NumTipItem.gameObject);
            obj.SetActive(true);
            obj.transform.SetParent(ui_NumTipShowContent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            NumTipsComp comp = new NumTipsComp();
            comp.DoStart(obj, numTipTempData[0], cb);
            numTipTempData.RemoveAt(0);
        }
        else
        {
            if (timerId != 0)
            {
                Singleton<TimeInfoMgr>.instance.StopTimer(timerId);
                this.timerId = 0;
            }
        }
    }

    void showAllNumTipOver()
    {
        ui_NumTipPanel.gameObject.SetActive(false);
        display();
    }

    void showHeroTips(TipCellModel model)
    {
        ui_HeroTipPanel.gameObject.SetActive(true);
        // DestroyImmediate detaches the child at once, so i-- keeps reading index 0 until the
        // container is empty; the skill and black list containers are cleared the same way.
        for (int i = 0; i < ui_HeroTipShowContent.childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_HeroTipShowContent.GetChild(i).gameObject);
            i--;
        }
        // Builds hero data from the config id alone for the card display.
        c_HeroData heroData = new c_HeroData();
        heroData.initCId(model.cId);

        GameObject obj = UnityEngine.Object.Instantiate<GameObject>(ui_HeroCardPanel.gameObject);
        obj.SetActive(true);
        obj.transform.SetParent(ui_HeroTipShowContent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        HightLevHeroCellComponent hightLevHeroComp = new HightLevHeroCellComponent();
        hightLevHeroComp.DoStart(obj, heroData);

    }

    void showSkillTips(List<TipCellModel> list)
    {
        ui_SkillTipPanel.gameObject.SetActive(true);
        for (int i = 0; i < ui_SkillTipContent.childCount; i++)
        {
            UnityEngine.Object.DestroyImmediate(ui_SkillTipContent.GetChild(i).gameObject);
            i--;
        }
        foreach (var item in list)
        {
            SkillModel skillData = new SkillModel(item.cId, -1);
            GameObject obj = UnityEngine.Object.Instantiate<GameObject>(ui_skillTipCell.gameObject);
            obj.SetActive(true);
            obj.transform.SetParent(ui_SkillTipContent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            // Each cell gets its skill data and then a fade-in from alpha 0 to 1 over one second.
            SkillCell skillCell = new SkillCell();
            skillCell.DoStart(obj);
            skillCell.updateData(skillData);
            SkillTipsComp skillTips = new SkillTipsComp();
            skillTips.DoStart(obj);
        }
    }


    /// <summary>
    /// Parses "id+num" strings into a model, then runs the same checks.
    /// </summary>
    public static void canGetProps(string[] list, Action<bool> callback)
    {
        canGetProps(new AwardTipModel(list), callback);
    }

    public static void canGetProps(List<Message.PropItemInfo> list, Action<bool> callback)
    {
        canGetProps(new AwardTipModel(list), callback);
    }

    /// <summary>
    /// Stops at the first blocking item. A hero overflow notifies and answers false. A currency
    /// over its configured cap only notifies and returns without calling the callback. An item over
    /// the warehouse or prestige limit opens a confirm dialog whose OK and Cancel answer true or
    /// false. With no blocking item, the callback gets true at once.
    /// </summary>
    public static void canGetProps(AwardTipModel data, Action<bool> callback)
    {
        getPropCb = callback;
        var tempData = data;
        var heroCount = tempData.getHeroCount();
        if (heroCount > 0) // 有要获取的英雄
        {
            // Example: 48 heroes owned plus 3 incoming against a limit of 50 gives 51 > 50, so the
            // claim is refused.
            if (SingletonEx<DataMgr>.instance.getAllHeros().Count + heroCount > SingletonEx<DataMgr>.instance.getHeroCountLimit()) // 英雄满了
            {
                SingletonEx<CommonCtr>.instance.view.AddNotify(BeanFactory.getLanguageContent(20172), 2, true);
                CancelCallBack();
                return;
            }
        }
        if (tempData.normalPropList != null)
        {
            foreach (var item in tempData.normalPropList)
            {
                if (item.cId == 5)
                {
                    // Each entry is checked on its own. 900 coins plus an entry of 200 against a
                    // cap of 1000 is blocked, but two entries of 60 each pass separately.
                    if (item.num + SingletonEx<DataMgr>.instance.user.Coin > BeanFactory.getAnythingBean(169).value) // 金币到上界
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(19801062), item.propBean.name), 2, true); // {0}上限
                        return;
                    }
                }
                else if (item.cId == 6)
                {
                    if (item.num + SingletonEx<DataMgr>.instance.user.token > BeanFactory.getAnythingBean(191).value) // 元宝到上界
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(19801062), item.propBean.name), 2, true); // {0}上限
                        return;
                    }
                }
                else if (item.cId == 13)
                {
                    if (item.num + SingletonEx<DataMgr>.instance.user.blue > BeanFactory.getAnythingBean(193).value) // 宝石到上界
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(19801062), item.propBean.name), 2, true); // {0}上限
                        return;
                    }
                }
                else if (item.cId == 8)
                {
                    if (item.num + SingletonEx<DataMgr>.instance.user.skillExp > BeanFactory.getAnythingBean(194).value) // 技能书到上界
                    {
                        SingletonEx<CommonCtr>.instance.view.AddNotify(string.Format(BeanFactory.getLanguageContent(19801062), item.propBean.name), 2, true); // {0}上限
                        return;
                    }
                }
            }

            // Runs only after every currency entry has passed; the first item found over its limit
            // opens the confirm dialog.
            foreach (var item in tempData.normalPropList)//判断钢铁，晶体，石油，水上限
            {
                if (item.cId == 1 || item.cId == 2 || item.cId == 3 || item.cId == 4)
                {
                    int curResNum = 0;
                    if (item.cId == 1) curResNum = SingletonEx<DataMgr>.instance.user.steel;
                    else if (item.cId == 2) curResNum = SingletonEx<DataMgr>.instance.user.crystal;
                    else if (item.cId == 3) curResNum = SingletonEx<DataMgr>.instance.user.H;
                    else curResNum = SingletonEx<DataMgr>.instance.user.water;
                    // All four resources use the single warehouse capacity as their limit.
                    if (item.num + curResNum > SingletonEx<DataMgr>.instance.user.warehouse)//超出资源仓库上界
                    {
                        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(19801061)).setOk(null, OKCallBack).setCancel(null, CancelCallBack); // 资源达到上限确认领取
                        return;
                    }
                } //资源到上界
                else if (item.cId == 12)
                {
                    if (item.num + SingletonEx<DataMgr>.instance.user.prestige.value > SingletonEx<DataMgr>.instance.user.prestige.limit)// 声望到上界
                    {
                        SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(20001), BeanFactory.getLanguageContent(20171)).setOk(null, OKCallBack).setCancel(null, CancelCallBack); // 声望达到上限确认领取
                        return;
                    }
                }
            }

        }
        OKCallBack();
    }

    /// <summary>
    /// Fires the stored callback once and clears it, so repeated OK or Cancel clicks do nothing.
    /// </summary>
    static void OKCallBack()
    {
        if (getPropCb != null)
        {
            getPropCb(true);
            getPropCb = null;
        }
    }

    /// <summary>
    /// Same as OKCallBack but answers false.
    /// </summary>
    static void CancelCallBack()
    {
        if (getPropCb != null)
        {
            getPropCb(false);
            getPropCb = null;
        }
    }
}


public class NumTipsComp : ComponentEx
{
    public Text ui_ItemName;
    public Text ui_ItemNum;

    /// <summary>
    /// Positive amounts show as "+N" in green; zero and negative amounts show as plain numbers in
    /// red. Over two seconds the tip fades to alpha 0 and rises 200 local units, then destroys
    /// itself and runs completeCB.
    /// </summary>
    public void DoStart(GameObject go, TipCellModel data, Action completeCB = null)
    {
        AutoSetGoProperty(this, go);
        ui_ItemName.text = data.propBean.name;
        if (data.num > 0)
        {
            ui_ItemNum.text = "+" + data.num;
            ui_ItemNum.color = Color.green;
        }
        else
        {
            ui_ItemNum.text = data.num.ToString();
            ui_ItemNum.color = Color.red;
        }
        var canvas = go.getComponent<CanvasGroup>();
        canvas.alpha = 1;
        canvas.DOFade(0, 2).SetEase(Ease.InCubic);

        float curY = go.transform.localPosition.y;
        curY += 200;
        go.transform.DOLocalMoveY(curY, 2, false).OnComplete(delegate
        {
            // Skips the destroy if Unity has already destroyed the object before the tween
            // finished.
            if (go != null)
            {
                UnityEngine.Object.DestroyImmediate(go.gameObject);
            }
            if (completeCB != null)
            {
                completeCB();
            }
        });
    }
}


public class SkillTipsComp : ComponentEx
{
    /// <summary>
    /// Fades the cell in from fully transparent over one second.
    /// </summary>
    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        var canvas = go.getComponent<CanvasGroup>();
        canvas.alpha = 0;
        canvas.DOFade(1, 1);
    }
}



/// <summary>
/// Splits rewards by their prop config type: type 1 goes to normalPropList, 6 to heroPropList and 7
/// to skillPropList. Entries with no config or any other type are dropped, and neither filling
/// constructor adds to limitPropList.
/// </summary>
public class AwardTipModel
{
    public List<TipCellModel> normalPropList;
    public List<TipCellModel> limitPropList;
    public List<TipCellModel> heroPropList;
    public List<TipCellModel> skillPropList;

    public AwardTipModel()
    {
        normalPropList = new List<TipCellModel>();
        limitPropList = new List<TipCellModel>();
        heroPropList = new List<TipCellModel>();
        skillPropList = new List<TipCellModel>();
    }
    public AwardTipModel(List<Message.PropItemInfo> list)
    {
        normalPropList = new List<TipCellModel>();
        limitPropList = new List<TipCellModel>();
        heroPropList = new List<TipCellModel>();
        skillPropList = new List<TipCellModel>();
        foreach (var item in list)
        {
            TipCellModel model = new TipCellModel(item);
            if (model.propBean != null)
            {
                if (model.propBean.type == 1)
                {
                    normalPropList.Add(model);
                }
                else if (model.propBean.type == 2)
                {
                }
                else if (model.propBean.type == 6)
                {
                    heroPropList.Add(model);
                }
                else if (model.propBean.type == 7)
                {
                    skillPropList.Add(model);
                }
            }
        }
    }

    /// <summary>
    /// Each string is "id+num"; for example, "5+100" gives cId 5 and num 100. A string that does
    /// not split into two integers is skipped.
    /// </summary>
    public AwardTipModel(string[] list)
    {
        this.normalPropList = new List<TipCellModel>();
        this.limitPropList = new List<TipCellModel>();
        this.heroPropList = new List<TipCellModel>();
        this.skillPropList = new List<TipCellModel>();
        for (int i = 0; i < list.Length; i++)
        {
            TipCellModel model;
            try
            {
                string[] results = list[i].split('+');
                model = new TipCellModel(int.Parse(results[0]), int.Parse(results[1]));
            }
            catch (Exception)
            {
                continue;
            }
            if (model.propBean != null)
            {
                if (model.propBean.type == 1)
                {
                    this.normalPropList.Add(model);
                }
                else if (model.propBean.type == 6)
                {
                    this.heroPropList.Add(model);
                }
                else if (model.propBean.type == 7)
                {
                    this.skillPropList.Add(model);
                }
            }
        }
    }

    /// <summary>
    /// Sums quantities, so one entry with num 3 counts as three heroes.
    /// </summary>
    public int getHeroCount()
    {
        int count = 0;
        if (this.heroPropList != null)
        {
            foreach (var item in this.heroPropList)
            {
                count += item.num;
            }
        }
        return count;
    }

    /// <summary>
    /// Takes the last hero entry, lowers its num by one and removes it when it reaches zero; the
    /// loop visits the others but leaves them alone. Example: [A num 1, B num 2] returns B (now 1),
    /// then B again (removed), then A, then null.
    /// </summary>
    public TipCellModel getHeroInfoWithDel()
    {
        TipCellModel heroItem = null;
        if (this.heroPropList != null)
        {
            for(int i = heroPropList.Count - 1; i >= 0; i--)
            {
                TipCellModel item = this.heroPropList[i];
                if (heroItem == null)
                {
                    item.num--;
                    heroItem = item;
                    if (item.num <= 0)
                    {
                        this.heroPropList.RemoveAt(i);
                    }
                }
            }
        }
        return heroItem;
    }

    /// <summary>
    /// Searches the normal, limit, hero and skill lists in that order and returns the first entry
    /// with the id, or null.
    /// </summary>
    public TipCellModel getTipCellModelById(int id)
    {
        if (normalPropList != null)
        {
            foreach (var item in normalPropList)
            {
                if (item.cId == id)
                {
                    return item;
                }
            }
        }

        if (limitPropList != null)
        {
            foreach (var item in limitPropList)
            {
                if (item.cId == id)
                {
                    return item;
                }
            }
        }
        if (heroPropList != null)
        {
            foreach (var item in heroPropList)
            {
                if (item.cId == id)
                {
                    return item;
                }
            }
        }
        if (skillPropList != null)
        {
            foreach (var item in skillPropList)
            {
                if (item.cId == id)
                {
                    return item;
                }
            }
        }
        return null;
    }
}


/// <summary>
/// propBean stays null when the config has no prop for the id, and AwardTipModel drops such
/// entries.
/// </summary>
public class TipCellModel
{
    public int cId;
    public Data.Beans.t_propBean propBean;
    public int num;
    public TipCellModel(Message.PropItemInfo info)
    {
        this.cId = info.id;
        this.num = info.num;
        var tempProp = BeanFactory.getPropBean(cId);
        if (tempProp != null)
        {
            this.propBean = tempProp;
        }
    }
    public TipCellModel(int id, int num)
    {
        this.cId = id;
        this.num = num;
        var tempProp = BeanFactory.getPropBean(cId);
        if (tempProp != null)
        {
            this.propBean = tempProp;
        }
    }
}
