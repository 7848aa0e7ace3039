/*
 * Fills one star chronicle cell from a PlanetInfo: the chronicle bean looked up by its cId
 * supplies the name, target text and target value, and the cell shows either a progress bar or a
 * list of finishing unions, plus a done label once the rate reaches the target. Clicking the cell
 * hands the stored PlanetInfo to ChronicleCtr.onClickChronicleInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Data.Containers;

public class StarCellComp : ComponentEx{
    public Button ui_StarInfoBg;
    public Text ui_taskName;
    public Text ui_taskTarget;
    public Text ui_finishUnion;
    public Text ui_finishTitle;
    public Text ui_curProgress;
    public Text ui_taskStatus;
    public Slider ui_ProgressSlider;
    private Message.PlanetInfo curPlantInfo;

    public void DoStart (GameObject go, Message.PlanetInfo plantInfo)
    {
		this.AutoSetGoProperty (this,go);
        ui_StarInfoBg.onClick.RemoveAllListeners();
        ui_StarInfoBg.onClick.AddListener(onClickBtn);
        // With a null info only the click is wired and nothing is displayed, so curPlantInfo keeps
        // its previous value.
        if (plantInfo != null) {
            displayView (plantInfo);
        }
    }

    public void displayView(Message.PlanetInfo info){
        curPlantInfo = info;
        t_chronicleBean bean = BeanFactory.getChronicleBean(info.baseInfo.cId);
        displayDes (bean);
        displayProgress (bean);
    }

    private void displayDes(t_chronicleBean bean){
        ui_taskName.text = bean.name;
        string str = bean.target_display;
        // The '+'-separated pieces of target_display become the format arguments of
        // objectiveDescription, e.g. "3+5" fills {0} with 3 and {1} with 5.
        string[] reList = str.split ('+');
        if (reList != null && reList.Length > 0) {
            ui_taskTarget.text = BeanFactory.getLanguageContent (10226) + ": " + string.Format (bean.objectiveDescription, reList);
        } else {
            ui_taskTarget.text = BeanFactory.getLanguageContent (10226) + ": " + bean.objectiveDescription;
        }
    }

    private void displayProgress(t_chronicleBean bean){
        if (curPlantInfo.baseInfo.isProgressBar) {
            ui_curProgress.gameObject.SetActive (true);
            ui_ProgressSlider.gameObject.SetActive (true);
            ui_finishUnion.gameObject.SetActive (false);
            ui_finishTitle.gameObject.SetActive (false);
        
            float curVal = 0;
            // Type 2 stores rate and target in hundredths: rate 4550 with targetValue 8000 shows
            // 45.5% and sets the slider to 45.5 / 80 ≈ 0.57; tar uses integer division, so
            // fractional hundredths are dropped.
            if (bean.type == 2) {
                curVal = curPlantInfo.baseInfo.rate / 100f;
                int tar = bean.targetValue / 100;
                ui_curProgress.text = BeanFactory.getLanguageContent (10312)+": "+curVal+"%";
                ui_ProgressSlider.value = curVal / (float)tar;
            } else {
                // Other types show a raw count, e.g. rate 3 of target 10 prints 3/10 and sets the
                // slider to 0.3.
                curVal = curPlantInfo.baseInfo.rate / (float)bean.targetValue;
                ui_curProgress.text = BeanFactory.getLanguageContent (10312)+": "+curPlantInfo.baseInfo.rate + "/" + bean.targetValue;
                ui_ProgressSlider.value = curVal;
            }
        } else {
            ui_curProgress.gameObject.SetActive (false);
            ui_ProgressSlider.gameObject.SetActive (false);
            ui_finishUnion.gameObject.SetActive (true);
            ui_finishTitle.gameObject.SetActive (true);

            ui_finishTitle.text = BeanFactory.getLanguageContent (10326);
            // With no unions a fallback text is shown; otherwise union names are joined one per
            // line with no trailing newline.
            if (curPlantInfo.baseInfo.targetAndUnionList == null || curPlantInfo.baseInfo.targetAndUnionList.list.Count <= 0) {
                ui_taskStatus.gameObject.SetActive (false);
                ui_finishUnion.text = BeanFactory.getLanguageContent (10316);
            } else {
                ui_finishUnion.text = "";
                for (int i = 0; i < curPlantInfo.baseInfo.targetAndUnionList.list.Count; i++) {
                    ui_finishUnion.text += curPlantInfo.baseInfo.targetAndUnionList.list[i].unionName;
                    if (i != curPlantInfo.baseInfo.targetAndUnionList.list.Count - 1) {
                        ui_finishUnion.text += "\n";
                    }
                }
            }
        }

        // This check runs after both branches, so it can re-show the status label hidden above
        // once the rate has reached targetValue.
        if (curPlantInfo.baseInfo.rate >= bean.targetValue) {
            ui_taskStatus.gameObject.SetActive (true);
            ui_taskStatus.text = BeanFactory.getLanguageContent(10315);
        } else {
            ui_taskStatus.gameObject.SetActive (false);
        }
    }

    private void onClickBtn(){
        ChronicleCtr.instance.onClickChronicleInfo (curPlantInfo);
    }
}
