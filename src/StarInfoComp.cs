/*
 * Fills the detail panel of one chronicle planet entry. DoStart binds the widgets, sets two fixed
 * texts and hooks the close button. displayView stores the PlanetInfo and then runs displayDes,
 * displayFinish and displayContent, each reading the config bean by cId. displayContent picks a
 * layout from bean.type (1, 2 or 3) and from whether the entry is finished; type 3 rebuilds a
 * scrolling list of cells bound by YaoSaiCellComp. Closing is handed to ChronicleCtr.
 */
using UnityEngine.UI;
using Data.Beans;
using UnityEngine;


public class StarInfoComp : ComponentEx
{
    public Text ui_TitleInfoText;

    public Button ui_CloseBtn;

    public Text ui_UncompletText;

    public Transform ui_JinxingTip;
    public Text ui_JinxingTipText;

    public Slider ui_ProgressSlider;

    public Text ui_InfoText;
    public Text ui_JinduText;
    public Text ui_TaskInfoText;
    public Text ui_CompleteTime;
    public Text ui_IsCompleteText;
    public Text ui_ProgressText;

    public Transform ui_YaosaiCell;
    public Transform ui_YaosaiContent;
    public Transform ui_YaosaiScrollView;

    /// <summary>
    /// Set by displayView and read by all three display steps, so displayView must run before any
    /// of them.
    /// </summary>
    private Message.PlanetInfo curInfo;
    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        ui_InfoText.text = BeanFactory.getLanguageContent(10317);
        ui_IsCompleteText.text = BeanFactory.getLanguageContent(10315);
        // Removing onClose before adding it keeps a single handler if DoStart is called more than
        // once.
        ui_CloseBtn.onClick.RemoveListener(onClose);
        ui_CloseBtn.onClick.AddListener(onClose);
    }

    /// <summary>
    /// curInfo must be stored first; the three steps after it write separate widgets.
    /// </summary>
    public void displayView(Message.PlanetInfo plantInfo)
    {
        curInfo = plantInfo;
        displayDes();
        displayFinish();
        displayContent();
    }

    

    private void displayDes()
    {
        Data.Beans.t_chronicleBean bean = BeanFactory.getChronicleBean(curInfo.baseInfo.cId);
        //名字
        ui_TitleInfoText.text = bean.name;
        string target_display = bean.target_display;
        string[] targetArr = target_display.split('+');
        if (targetArr != null && targetArr.Length > 0)
        {
            // Same formatting as GalaxyCellComp.displayDes: the '+' pieces of target_display fill
            // the placeholders of objectiveDescription.
            ui_TaskInfoText.text = BeanFactory.getLanguageContent(10226) + ": " + string.Format( bean.objectiveDescription, targetArr);
        }
        else
        {
            ui_TaskInfoText.text = BeanFactory.getLanguageContent(10226) + ": " + bean.objectiveDescription;
        }
    }

    private void displayFinish()
    {
        

        // Exactly one of the in-progress tip and the completed text is visible.
        if (curInfo.baseInfo.isFinished)
        {
            ui_JinxingTip.gameObject.SetActive(false);
            ui_IsCompleteText.gameObject.SetActive(true);
            ui_IsCompleteText.text = BeanFactory.getLanguageContent(10315);
        }
        else
        {
            ui_JinxingTip.gameObject.SetActive(true);
            ui_IsCompleteText.gameObject.SetActive(false);
            Data.Beans.t_chronicleBean bean = BeanFactory.getChronicleBean(curInfo.baseInfo.cId);
            // The tip puts the chronicle name inside 【】 ahead of the language text.
            ui_JinxingTipText.text ="【"+ bean.name+"】" + BeanFactory.getLanguageContent(10321);
        }

    }




    /// <summary>
    /// Layout by bean.type: 1 lists finishing unions as text, 2 shows a percentage bar, and 3 shows
    /// rate/targetValue plus a list of target cells. Any other type leaves every widget as it was.
    /// </summary>
    private void displayContent()
    {
        Data.Beans.t_chronicleBean bean = BeanFactory.getChronicleBean(curInfo.baseInfo.cId);
        if (curInfo.baseInfo.isFinished)
        {
            if (bean.type == 1)
            {
                ui_ProgressSlider.gameObject.SetActive(false);
                ui_ProgressText.gameObject.SetActive(false);
                string siteStr = BeanFactory.getLanguageContent(10326) + " ";

                // Every union in the list is appended, each in its own white color tag, with no
                // cap on the count.
                for (int i = 0; i < curInfo.baseInfo.targetAndUnionList.list.Count; i++)
                {
                    siteStr += " <color=white>" + curInfo.baseInfo.targetAndUnionList.list[i].unionName + "</color>";
                }

                ui_JinduText.text = siteStr;
                ui_CompleteTime.gameObject.SetActive(true);
                // finishTime is turned into a string and passed to ToolsEx.coverttoDatetimeStr for
                // display.
                ui_CompleteTime.text = BeanFactory.getLanguageContent(10324) + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime + "");
                ui_YaosaiScrollView.gameObject.SetActive(false);
            }
            else if (bean.type == 2)
            {
                ui_JinduText.text = BeanFactory.getLanguageContent(10323);
                ui_ProgressSlider.gameObject.SetActive(true);
                ui_ProgressText.gameObject.SetActive(true);
                // The text divides rate by 100 and the slider receives rate / 100f. For an
                // integral rate the text truncates, so rate 4550 shows "45%".
                ui_ProgressText.text = curInfo.baseInfo.rate / 100 + "%";
                ui_ProgressSlider.value = curInfo.baseInfo.rate / 100f;
                ui_CompleteTime.gameObject.SetActive(true);
                ui_CompleteTime.text = BeanFactory.getLanguageContent(10324) + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime + "");
                ui_YaosaiScrollView.gameObject.SetActive(false);
            }
            else if (bean.type == 3)
            {
                ui_JinduText.text = BeanFactory.getLanguageContent(10323);
                ui_ProgressSlider.gameObject.SetActive(true);
                ui_ProgressText.gameObject.SetActive(true);
                ui_ProgressText.text =  curInfo.baseInfo.rate +"/"+ bean.targetValue;
                // Example: rate 3 of targetValue 4 shows "3/4" and sets the slider to 0.75.
                ui_ProgressSlider.value = curInfo.baseInfo.rate / (float)bean.targetValue;
                ui_CompleteTime.gameObject.SetActive(false);
               
                ui_YaosaiScrollView.gameObject.SetActive(true);
                // DestroyImmediate removes the child at once, so i-- keeps reading index 0 until
                // no children remain.
                for (int i = 0; i < ui_YaosaiContent.childCount; i++)
                {
                    GameObject.DestroyImmediate(ui_YaosaiContent.GetChild(i).gameObject);
                    i--;
                }
                for (int i = 0; i < curInfo.baseInfo.targetAndUnionList.list.Count; i++)
                {
                    GameObject Cell = GameObject.Instantiate(ui_YaosaiCell.gameObject);

                    Message.TargetAndUnion targetCell = curInfo.baseInfo.targetAndUnionList.list[i];
                    string resold = string.Empty;
                    // An empty union name shows a language placeholder in one color tag, and a
                    // named union gets another. YaoSaiCellComp then wraps this string in its own
                    // color tag.
                    if (targetCell.unionName.isNullOrEmpty())
                    {
                        resold = "<color=#FF0707>" + BeanFactory.getLanguageContent(10328) + "</color>";
                    }
                    else
                    {
                        resold = "<color=#FFD964>" +targetCell.unionName + "</color>";
                    }
                    Cell.transform.SetParent(ui_YaosaiContent);
                    Cell.transform.localScale = Vector3.one;
                    Cell.transform.localPosition = Vector3.zero;
                    YaoSaiCellComp cellComp = new YaoSaiCellComp();
                    // The first text comes from the entry's langugeId, looked up in the language
                    // table.
                    cellComp.DoStart(Cell, BeanFactory.getLanguageContent(targetCell.langugeId), resold);
                    Cell.SetActive(true);
                }
                // Padding places the completion-time cell at an even child index. With 4 entries
                // it lands at index 4. With 3 entries a blank cell is added at index 3 and the
                // time cell lands at index 4.
                if (curInfo.baseInfo.targetAndUnionList.list.Count % 2 == 0)
                {
                    GameObject Cell = GameObject.Instantiate(ui_YaosaiCell.gameObject);
                    // These extra cells set the Text on the template's root directly instead of
                    // going through YaoSaiCellComp.
                    Cell.GetComponent<Text>().text = BeanFactory.getLanguageContent(10324) + "  " + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime + "");
                    Cell.transform.SetParent(ui_YaosaiContent);
                    Cell.transform.localScale = Vector3.one;
                    Cell.transform.localPosition = Vector3.zero;
                    Cell.SetActive(true);
                }
                else
                {
                    GameObject Cell = GameObject.Instantiate(ui_YaosaiCell.gameObject);
                    Cell.GetComponent<Text>().text = string.Empty;
                    Cell.transform.SetParent(ui_YaosaiContent);
                    Cell.transform.localScale = Vector3.one;
                    Cell.transform.localPosition = Vector3.zero;
                    Cell.SetActive(true);

                    GameObject Cell2 = GameObject.Instantiate(ui_YaosaiCell.gameObject);
                    Cell2.GetComponent<Text>().text = BeanFactory.getLanguageContent(10324) + "  " + ToolsEx.coverttoDatetimeStr(curInfo.baseInfo.finishTime + "");
                    Cell2.transform.SetParent(ui_YaosaiContent);
                    Cell2.transform.localScale = Vector3.one;
                    Cell2.transform.localPosition = Vector3.zero;
                    Cell2.SetActive(true);
                }
            }
        }
        else
        {
            // No unfinished layout shows the completion time.
            if (bean.type == 1)
            {
                ui_ProgressSlider.gameObject.SetActive(false);
                ui_ProgressText.gameObject.SetActive(false);
                // Type 1 with no finisher yet shows two language texts joined by a space.
                ui_JinduText.text = BeanFactory.getLanguageContent(10326) + " " + BeanFactory.getLanguageContent(10316);
                ui_CompleteTime.gameObject.SetActive(false);
                ui_YaosaiScrollView.gameObject.SetActive(false);
            }
            else if (bean.type == 2)
            {
                ui_JinduText.text = BeanFactory.getLanguageContent(10323);
                ui_ProgressSlider.gameObject.SetActive(true);
                ui_ProgressText.gameObject.SetActive(true);
                ui_ProgressText.text = curInfo.baseInfo.rate / 100 + "%";
                ui_ProgressSlider.value = curInfo.baseInfo.rate / 100f;
                ui_CompleteTime.gameObject.SetActive(false);
                ui_YaosaiScrollView.gameObject.SetActive(false);
            }
            else if (bean.type == 3)
            {
                ui_JinduText.text = BeanFactory.getLanguageContent(10326);
                ui_ProgressSlider.gameObject.SetActive(true);
                ui_ProgressText.gameObject.SetActive(true);
                ui_ProgressText.text = curInfo.baseInfo.rate + "/" + bean.targetValue;
                ui_ProgressSlider.value = curInfo.baseInfo.rate / (float)bean.targetValue;
                ui_CompleteTime.gameObject.SetActive(false);
                // Same list rebuild as the finished type 3 branch, but without the trailing
                // completion-time cells.
                ui_YaosaiScrollView.gameObject.SetActive(true);
                for (int i = 0; i < ui_YaosaiContent.childCount; i++)
                {
                    GameObject.DestroyImmediate(ui_YaosaiContent.GetChild(i).gameObject);
                    i--;
                }
                for (int i = 0; i < curInfo.baseInfo.targetAndUnionList.list.Count; i++)
                {
                    GameObject Cell = GameObject.Instantiate(ui_YaosaiCell.gameObject);
                    Message.TargetAndUnion targetCell = curInfo.baseInfo.targetAndUnionList.list[i];
                    string resold = string.Empty;
                    if (targetCell.unionName.isNullOrEmpty())
                    {
                        resold = "<color=#FF0707>" + BeanFactory.getLanguageContent(10328) + "</color>";
                    }
                    else
                    {
                        resold = "<color=#FFD964>" + targetCell.unionName + "</color>";
                    }
                    Cell.transform.SetParent(ui_YaosaiContent);
                    Cell.transform.localScale = Vector3.one;
                    Cell.transform.localPosition = Vector3.zero;
                    YaoSaiCellComp cellComp = new YaoSaiCellComp();
                    cellComp.DoStart(Cell, BeanFactory.getLanguageContent(targetCell.langugeId), resold);
                    Cell.SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Closing is left to ChronicleCtr; this panel hides nothing itself.
    /// </summary>
    private void onClose()
    {
        SingletonEx<ChronicleCtr>.instance.onCloseChronicleInfo();
    }
}
