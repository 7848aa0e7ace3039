/*
 * Renders the tax panel from DataMgr.taxViewInfo: six slots filled from taxInfoList in order, the
 * two bonus counts, and a collect button whose mode depends on how many entries exist and how long
 * ago LastTaxTime was. displayView picks a free, waiting, paid or finished state and stores the
 * free flag that onZhengshou reads on a press. Two timers are shared: one counts down to the next
 * free collection, the other replays a blinking prompt while collection is free. DestoryComp stops
 * both, and refreshView re-renders after the data changes.
 */
using Message;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DG.Tweening;

public class ShuishouComp : ComponentEx
{
    public UnityEngine.UI.Button ui_ZhengshouButton;
    public UnityEngine.Transform ui_Canzhengshou;
    public UnityEngine.UI.Text ui_ZhengshouText;

    public UnityEngine.UI.Image ui_LijiZhengshou;
    public UnityEngine.UI.Text ui_LijiText;

    public UnityEngine.UI.Text ui_ZhengshouStatusText;
    public UnityEngine.Transform ui_TipImage;
    public UnityEngine.UI.Text ui_TimeText;

    public UnityEngine.Transform ui_ShuishouCell;
    public UnityEngine.Transform ui_ShuishouListView;
    public UnityEngine.Transform ui_ShuishouListContent;

    public UnityEngine.UI.Text ui_AddCityBuildingText;
    public UnityEngine.UI.Text ui_CityAddNumText;

    public UnityEngine.UI.Text ui_AddYaosaiBuildingText;
    public UnityEngine.UI.Text ui_YaosaiAddNumText;

    public UnityEngine.UI.Text ui_ShuishouTipText;

    /// <summary>
    /// Handle of the countdown timer to the next free collection, restarted by displayView.
    /// </summary>
    private long timeId;
    /// <summary>
    /// Seconds left until two hours have passed since LastTaxTime.
    /// </summary>
    private long remainTime;
    /// <summary>
    /// Set only by displayView; when true a press requests the tax without checking tokens.
    /// </summary>
    private bool isFree;
    /// <summary>
    /// Handle of the repeating blink timer used while collection is free.
    /// </summary>
    private long flashTimeId;

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        ui_AddCityBuildingText.text = BeanFactory.getLanguageContent(10194);
        ui_AddYaosaiBuildingText.text = BeanFactory.getLanguageContent(10195);
        ui_ShuishouTipText.text = BeanFactory.getLanguageContent(10202);
        ui_ZhengshouText.text = BeanFactory.getLanguageContent(10193);
        // Removing before adding keeps a repeated DoStart on the same button from registering
        // onZhengshou twice.
        ui_ZhengshouButton.onClick.RemoveListener(onZhengshou);
        ui_ZhengshouButton.onClick.AddListener(onZhengshou);
        displayView();
    }
    public void DestoryComp()
    {
        // Stops both timers; updateTime and zhengshouFlash also stop their own timer when they
        // find their widget destroyed.
        TimeInfoMgr.instance.StopTimer(timeId);
        TimeInfoMgr.instance.StopTimer(flashTimeId);
    }

    private void onZhengshou()
    {
        if (isFree)
        {
            InteriorCtr.instance.reqTax();
        }
        else
        {
            // Paid collection needs at least the value of anything bean 116 in tokens; otherwise
            // only a notice is shown and no request is sent.
            if (DataMgr.instance.user.token >= BeanFactory.getAnythingBean(116).value)
            {
                InteriorCtr.instance.reqTax();
            }
            else
            {
                CommonCtr.instance.view.AddNotify(BeanFactory.getLanguageContent(10229), 2.0f, true);
            }
        }
    }

    private void displayView()
    {
        // A countdown from a previous render is stopped first, because only the branch for one or
        // two entries restarts it.
        TimeInfoMgr.instance.StopTimer(timeId);
        TaxViewInfo taxInfo = DataMgr.instance.taxViewInfo;
        for (int i = 0; i < ui_ShuishouListContent.childCount; i++)
        {
            // DestroyImmediate shrinks childCount at once, so i-- keeps removing index 0 until no
            // cell remains.
            GameObject.DestroyImmediate(ui_ShuishouListContent.GetChild(i).gameObject);
            i--;
        }
        // 税收箱为6个取出显示
        for (int i = 0; i < 6; i++)
        {
            GameObject go = GameObject.Instantiate(ui_ShuishouCell.gameObject) as GameObject;
            go.transform.SetParent(ui_ShuishouListContent);
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            ShuishouCellComp cellComp = new ShuishouCellComp();
            // Slot i gets taxInfoList[i] while the list is long enough; with 4 entries slots 0-3
            // get data and slots 4 and 5 get null.
            if (taxInfo.taxInfoList.Count >= i + 1)
            {
                cellComp.DoStart(go, i, taxInfo.taxInfoList[i]);
            }
            else
            {
                // 不足以往列表insert 节点填 null
                cellComp.DoStart(go, i, null);
            }
            go.SetActive(true);
        }
        ui_CityAddNumText.text = "+" + taxInfo.curTaxCityNum;
        ui_YaosaiAddNumText.text = "+" + taxInfo.curTaxNPCNum;
        bool isFinish = false;
        isFree = false;
        bool isCount = false;
        // 若列表为空则表明领取完毕,此时免费领取
        if (taxInfo.taxInfoList.Count <= 0)
        {
            isFree = true;
        }
        // 若列表为[1,3)索引位,判断是否满足免费领取条件
        else if (taxInfo.taxInfoList.Count > 0 && taxInfo.taxInfoList.Count < 3)
        {
            // The two-hour window is 2*60*60*1000 = 7,200,000 ms from LastTaxTime, both values in
            // milliseconds.
            long nowTime = TimeUtils.currentMilliseconds(false);
            long timeInterval = nowTime - taxInfo.LastTaxTime;
            // 若满足时间则免费领取
            if (timeInterval >= 2 * 60 * 60 * 1000)
            {
                isFree = true;
            }
            // 若不满足时间则付费领取
            else
            {
                isCount = true;
                ui_ZhengshouStatusText.text = BeanFactory.getLanguageContent(20266);
                if (DataMgr.instance.user.token >= BeanFactory.getAnythingBean(116).value)
                {
                    ui_LijiText.text = BeanFactory.getAnythingBean(116).value + "  " + BeanFactory.getLanguageContent(30111);
                }
                else
                {
                    ui_LijiText.text = "<color=#FF0707>" + BeanFactory.getAnythingBean(116).value + "  " + BeanFactory.getLanguageContent(30111) + "</color>";
                }
                // Example: LastTaxTime 30 minutes ago gives (7,200,000 - 1,800,000) / 1000 = 5400
                // seconds, which updateTime counts down by one per call.
                remainTime = (long)(2 * 60 * 60 * 1000 - TimeUtils.currentMilliseconds(false) + taxInfo.LastTaxTime) / 1000;
                TimeInfoMgr.instance.StopTimer(timeId);
                timeId = TimeInfoMgr.instance.AddTimer(1, updateTime, (int)(remainTime));
            }
        }
        // 若列表为[3,6）索引位,则付费领取
        else if (taxInfo.taxInfoList.Count >= 3 && taxInfo.taxInfoList.Count < 6)
        {
            // The format argument is the number of slots left before six: 4 entries show 2.
            ui_ZhengshouStatusText.text = string.Format(BeanFactory.getLanguageContent(10204), 6 - taxInfo.taxInfoList.Count);
            if (DataMgr.instance.user.token >= BeanFactory.getAnythingBean(116).value)
            {
                ui_LijiText.text = BeanFactory.getAnythingBean(116).value + "  " + BeanFactory.getLanguageContent(10205);
            }
            else
            {
                ui_LijiText.text = "<color=#FF0707>" + BeanFactory.getAnythingBean(116).value + "  " + BeanFactory.getLanguageContent(30111) + "</color>";
            }
        }
        // 若税收箱到达最大值则一切功能不许
        else
        {
            ui_ZhengshouStatusText.text = "<color=#FF0707>" + BeanFactory.getLanguageContent(10203) + "</color>";
            // isFinish hides the collect button entirely below.
            isFinish = true;
        }
        // In the free state the plain collect label shows while price, tip image and status text
        // hide; other states show the reverse, and the countdown text shows only in the waiting
        // branch.
        ui_LijiZhengshou.gameObject.SetActive(!isFree);
        ui_ZhengshouText.gameObject.SetActive(isFree);
        ui_TipImage.gameObject.SetActive(!isFree);
        ui_ZhengshouStatusText.gameObject.SetActive(!isFree);
        displayZhengshouBtn();
        ui_ZhengshouButton.gameObject.SetActive(!isFinish);
        ui_TimeText.gameObject.SetActive(isCount);
        ui_ZhengshouStatusText.FixTextBoundsToItsContent();
        ui_ZhengshouStatusText.transform.localPosition = new Vector3(0, ui_ZhengshouStatusText.transform.localPosition.y, 0);
        // The status text is sized to its content and centred at x = 0, then the tip image moves
        // left by half its own width plus half the text width: a 40-wide image beside 200-wide
        // text lands at x = -120.
        ui_TipImage.localPosition = new Vector3((-ui_TipImage.gameObject.GetComponent<RectTransform>().sizeDelta.x * 0.5f) 
            - ui_ZhengshouStatusText.gameObject.GetComponent<RectTransform>().sizeDelta.x * 0.5f, ui_TipImage.localPosition.y ,0);

    }
    private void displayZhengshouBtn()
    {
        // Alpha starts at 0 so the prompt stays invisible between blinks.
        ui_Canzhengshou.gameObject.GetComponent<CanvasGroup>().alpha = 0;
        if (isFree)
        {
            ui_Canzhengshou.gameObject.SetActive(true);
            zhengshouFlash();
            TimeInfoMgr.instance.StopTimer(flashTimeId);
            // zhengshouFlash runs once at once, then the timer repeats it with interval 6; the old
            // blink timer is stopped first so only one repeats.
            flashTimeId = TimeInfoMgr.instance.AddTimer(6, zhengshouFlash, -1);
        }
        else
        {
            ui_Canzhengshou.gameObject.SetActive(false);
            TimeInfoMgr.instance.StopTimer(flashTimeId);
        }
    }
    private void zhengshouFlash()
    {
        // A destroyed prompt compares equal to null in Unity, so the blink timer is stopped
        // instead of tweening a dead object.
        if (ui_Canzhengshou == null)
        {
            TimeInfoMgr.instance.StopTimer(flashTimeId);
            return;
        }
        // Chained 0.5 s fades go to 1, 0, 1, 0: two blinks lasting 2 seconds in total and ending
        // transparent.
        ui_Canzhengshou.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(() =>
        {
            ui_Canzhengshou.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f).OnComplete(() =>
            {
                ui_Canzhengshou.gameObject.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(() =>
                {
                    ui_Canzhengshou.gameObject.GetComponent<CanvasGroup>().DOFade(0, 0.5f);
                });
            });
        });
    }
    private void updateTime()
    {
        // Reaching zero writes a zero time and stops the timer; the collect state itself changes
        // only on the next refreshView.
        remainTime -= 1;
        if (ui_TimeText == null)
        {
            TimeInfoMgr.instance.StopTimer(timeId);
            return;
        }
        if (remainTime > 0)
        {
            ui_TimeText.text = ((int)remainTime).ConverttoData();
        }
        else
        {
            TimeInfoMgr.instance.StopTimer(timeId);
            ui_TimeText.text = "00:00:00";
        }
    }
    public void refreshView()
    {
        displayView();
    }
}

/// <summary>
/// One slot of the six-slot list; a null TaxInfo marks a slot without an entry.
/// </summary>
public class ShuishouCellComp : ComponentEx
{
    public UnityEngine.UI.Text ui_ShuishouIndex;
    public UnityEngine.UI.Text ui_JibinNum;
    public UnityEngine.UI.Text ui_StatusText;
    public UnityEngine.UI.Image ui_Jinbimage;
    public UnityEngine.UI.Text ui_TimeText;

    private TaxInfo curTaxInfo;
    private bool isCollect;
    private int idx;

    public void DoStart(GameObject go, int CurIndex, TaxInfo taxInfo)
    {
        this.AutoSetGoProperty(this, go);
        // CurIndex 0-5 selects language ids 10196 to 10201 for the slot title and is kept as idx
        // for the colouring rule.
        ui_ShuishouIndex.text = BeanFactory.getLanguageContent(10196 + CurIndex);
        curTaxInfo = taxInfo;
        idx = CurIndex;
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_Jinbimage, BeanFactory.getIconNameBeanById(6).pic);
        displayCell();
    }
    private void displayCell()
    {
        if (curTaxInfo == null)
        {
            isCollect = false;
            TaxViewInfo taxDataInfo = DataMgr.instance.taxViewInfo;
            // Empty slots are white except the first one after the filled entries, which is green:
            // with 2 entries idx 2 is green and idx 3-5 white; with none, only idx 0 is green.
            if (idx > taxDataInfo.taxInfoList.Count)
            {
                ui_StatusText.text = "<color=white>" + BeanFactory.getLanguageContent(10193) + "</color>";
            }
            else
            {
                ui_StatusText.text = "<color=#00FF06>" + BeanFactory.getLanguageContent(10193) + "</color>";
            }
        }
        else
        {
            isCollect = true;
            ui_StatusText.text = "<color=#FFD964>" + BeanFactory.getLanguageContent(10192) + "</color>";
            ui_JibinNum.text = curTaxInfo.taxNum + "";
            // The Unix epoch is shifted to local time, then taxTime is added to it as a tick span.
            DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending four zeros multiplies the millisecond value by 10,000, the count of 100 ns
            // ticks per millisecond; a taxTime of 3,600,000 becomes a span of exactly one hour.
            long lTime = long.Parse(curTaxInfo.taxTime.ToString() + "0000");
            TimeSpan toNow = new TimeSpan(lTime);
            ui_TimeText.text = dt.Add(toNow).ToString("HH:mm:ss");
        }
        // Time, coin icon and amount show only for slots that hold an entry.
        ui_TimeText.gameObject.SetActive(isCollect);
        ui_Jinbimage.gameObject.SetActive(isCollect);
        ui_JibinNum.gameObject.SetActive(isCollect);
    }
}
