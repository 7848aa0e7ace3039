/*
 * Builds the chronicle screen from the reply in ChronicleCtr.instance.Model.res: a title column
 * with one galaxy entry followed by one entry per star description, a scrolling content list for
 * the selected title, and a popup showing one galaxy or planet record. OnLoadCompleted registers
 * the view with ChronicleCtr, resets the selection to index 0 and builds everything through
 * displayView; afterwards ChronicleCtr forwards title clicks to displayCurChronicle and
 * displayChronicleInfoList and cell clicks to displayChronicleInfo. curparam keeps the record
 * shown in the popup so refreshes can swap in the newer copy with the same cId.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Containers;
using Data.Beans;
using System.Collections.Generic;
using UnityEngine.Events;
using DG.Tweening;

public class ChronicleView : UIView<ChronicleView>
{

    //指认控件
    public Transform ui_ChronicleView;
    public Button ui_BackButton;
    public Text ui_TitleText;
    public Transform ui_GalaxyCell;
    public Transform ui_StarCell;
    public Transform ui_ChronicleType;
    public Transform ui_GalaxyInfoPanel;
    public Transform ui_StarInfoPanel;
    public UIScrollRectEx ui_ChronicleContentScrollView;
    public Transform ui_ChronicleContent;
    public Button ui_ChronicleInfoPanel;
    public Transform ui_StartInfoImage;
    public Transform ui_GalaxyInfoImage;
    /// <summary>
    /// Title comps in display order; a title's position here equals the curIdx it reports on click,
    /// which displayCurChronicle relies on.
    /// </summary>
    private List<ChronicleTitleComp> titleList;

    private GalaxyInfoComp galaxyInfoComp;
    private StarInfoComp starInfoComp;

    /// <summary>
    /// Planet records grouped by star id, then keyed by chronicle cId.
    /// </summary>
    private Dictionary<int,Dictionary<int,Message.PlanetInfo>> plantInfoDic;

    private ChronicleType curType; 
    private int curStarId;

    private object curparam;

    /// <summary>
    /// Galaxy cells currently in the content list, used to update cells in place and to pick the
    /// scroll target.
    /// </summary>
    private List<GalaxyCellComp> galaxyList;
    /// <summary>
    /// The comp.
    /// </summary>
    private PopUpViewComp comp;
    protected override void OnLoadCompleted ()
    {
        base.OnLoadCompleted ();

        AutoSetGoProperty(this);

        // Registering here lets ChronicleCtr forward clicks and refreshes, which it skips while
        // its view is null.
        ChronicleCtr.instance.view = this;
        RootObject.SetActive (true);
        ui_ChronicleView.gameObject.getComponent<Canvas> ().worldCamera = CommonCtr.instance.view.ui_Camera_MainUI;

        ui_TitleText.text = BeanFactory.getLanguageContent (10305);

        galaxyList = new List<GalaxyCellComp> ();
        curparam = null;
        curType = ChronicleType.GalaxyType;
        curStarId = 0;
        titleList = new List<ChronicleTitleComp> ();
        plantInfoDic = new Dictionary<int,Dictionary<int, Message.PlanetInfo>>();
        // Index 0 is the galaxy title, so the screen opens on the galaxy list, matching curType
        // above.
        ChronicleCtr.instance.Model.curChronicleIdx = 0;

        galaxyInfoComp = new GalaxyInfoComp ();
        galaxyInfoComp.DoStart (ui_GalaxyInfoImage.gameObject);
        starInfoComp = new StarInfoComp ();
        starInfoComp.DoStart (ui_StartInfoImage.gameObject);

        displayView ();

        // The popup helper is first used when a cell click opens the info panel, after this build.
        comp = new PopUpViewComp ();
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    protected override void OnDestroy ()
    {
        base.OnDestroy ();
        // Removes the listeners that AddListener attached to the back and info-panel buttons.
        ui_BackButton.onClick.RemoveListener (onCloseClick);
        ui_ChronicleInfoPanel.onClick.RemoveListener (onCloseInfo);
    }

    protected override void AddListener ()
    {
        base.AddListener ();
        ui_BackButton.onClick.AddListener (onCloseClick);
        ui_ChronicleInfoPanel.onClick.AddListener (onCloseInfo);
    }

    /// <summary>
    /// Raises the close click event.
    /// </summary>
    public void onCloseClick ()
    {
        Singleton<SceneManagerEx>.instance.PopScene ();
    }

    public void onCloseInfo(){
        galaxyInfoComp.stopCurTime ();
        // Stops the galaxy popup's timer, then lets the popup helper close and hide the panel
        // through popUpViewClose.
        comp.onCloseCurScene (popUpViewClose);
    }

    private void popUpViewClose(){
        ui_ChronicleInfoPanel.gameObject.SetActive (false);
    }

    public void refreshView(){
        // When the popup shows a galaxy record, it is replaced by the record with the same cId
        // from the latest reply before the whole screen is rebuilt.
        if (ui_ChronicleInfoPanel.gameObject.activeSelf && ui_GalaxyInfoImage.gameObject.activeSelf && curparam is Message.GalaxyInfo ) {
            for (int i = 0; i < ChronicleCtr.instance.Model.res.galaxyInfo.Count; i++) {
                Message.GalaxyInfo info = curparam as Message.GalaxyInfo;
                if (info.baseInfo.cId == ChronicleCtr.instance.Model.res.galaxyInfo [i].baseInfo.cId) {
                    curparam = ChronicleCtr.instance.Model.res.galaxyInfo[i];
                    galaxyInfoComp.displayView (curparam as Message.GalaxyInfo);
                }
            }
        }
        displayView ();
    }

    public void refreshCurChronicle(List<Message.GalaxyInfo> infoList){
        // Updates existing galaxy cells and an open galaxy popup in place by cId without
        // rebuilding; records with no matching cell are skipped.
        for (int i = 0; i < infoList.Count; i++) {
            for (int j = 0; j < galaxyList.Count; j++) {
                if (infoList [i].baseInfo.cId == galaxyList [j].curGalsxyInfo.baseInfo.cId) {
                    galaxyList [j].displayView (infoList [i]);
                }
            }
            if (ui_ChronicleInfoPanel.gameObject.activeSelf && ui_GalaxyInfoImage.gameObject.activeSelf && curparam is Message.GalaxyInfo) {
                Message.GalaxyInfo info = curparam as Message.GalaxyInfo;
                if (info.baseInfo.cId == infoList [i].baseInfo.cId) {
                    curparam = infoList [i];
                    galaxyInfoComp.displayView (curparam as Message.GalaxyInfo);
                }
            }
        }
    }

    private void displayView(){
        titleList.Clear ();
        // Runs backwards because DestroyImmediate removes children at once and shifts later
        // indices; the two template cells are kept.
        for (int i = ui_ChronicleType.childCount - 1; i >= 0; i--) {
            Transform child = ui_ChronicleType.GetChild (i);
            if (child != ui_GalaxyCell && child != ui_StarCell) {
                GameObject.DestroyImmediate (child.gameObject);
            }
        }
        // A single galaxy title, placed at index 0.
        for (int i = 0; i < 1; i++) {
            GameObject galaxyUI = GameObject.Instantiate (ui_GalaxyCell.gameObject) as GameObject;
            galaxyUI.transform.SetParent (ui_ChronicleType);
            galaxyUI.transform.localScale = Vector3.one;
            galaxyUI.transform.localPosition = Vector3.zero;
            ChronicleTitleComp comp = new ChronicleTitleComp ();
            comp.DoStart (galaxyUI, ChronicleType.GalaxyType, "星球编年史<color=white>\n星球大战</color>", i,0);
            galaxyUI.SetActive (true);
            titleList.Add (comp);
        }

        List<t_starDesBean> starDesList = GameDataManager.Instance.t_starDesContainer.getList ();

        // Entries with the same star id and cId are overwritten, so repeated builds do not
        // duplicate records.
        foreach (Message.PlanetInfo info in ChronicleCtr.instance.Model.res.starInfoList) {
            Dictionary<int, Message.PlanetInfo> curStarPlanetInfo = getStarPlanetInfo (info.starId);
            if (curStarPlanetInfo == null) {
                curStarPlanetInfo = new Dictionary<int, Message.PlanetInfo> ();
                plantInfoDic [info.starId] = curStarPlanetInfo;
            }
            curStarPlanetInfo [info.baseInfo.cId] = info;
        }

        for (int i = 0; i < starDesList.Count; i++) {
            GameObject starUI = GameObject.Instantiate (ui_StarCell.gameObject) as GameObject;
            starUI.transform.SetParent (ui_ChronicleType);
            starUI.transform.localScale = Vector3.one;
            starUI.transform.localPosition = Vector3.zero;
            ChronicleTitleComp comp = new ChronicleTitleComp ();
            // titleList.Count gives each star title the next index, e.g. 1 for the first star
            // after the galaxy title; the star description's t_id becomes the starId used to look
            // up plantInfoDic.
            comp.DoStart (starUI, ChronicleType.StarType, starDesList[i].name ,titleList.Count, starDesList[i].t_id);
            starUI.SetActive (true);
            titleList.Add (comp);
        }

        // Redraws the title highlights and the content list for the stored selection.
        displayCurChronicle (ChronicleCtr.instance.Model.curChronicleIdx);
        displayChronicleInfoList (ChronicleCtr.instance.Model.curChronicleIdx,curType,curStarId);
    }

    /// <summary>
    /// Returns null when the star has no planet records.
    /// </summary>
    public Dictionary<int,Message.PlanetInfo> getStarPlanetInfo(int starId){
        Dictionary<int,Message.PlanetInfo> curInfoDic = null;
        if (plantInfoDic.ContainsKey (starId)) {
            curInfoDic = plantInfoDic [starId];
        }
        return curInfoDic;
    }

    public void displayCurChronicle(int idx){
        for (int i = 0; i < titleList.Count; i++) {
            if (i == idx) {
                titleList [i].refreshChronicleSelectStatus (true);
            } else {
                titleList [i].refreshChronicleSelectStatus (false);
            }
        }
    }

    public void displayChronicleInfoList(int idx, ChronicleType chronicleType, int starId){
        curType = chronicleType;
    	// i-- then i++ leaves i at 0, so each pass destroys the first child until none remain.
    	for (int i = 0; i < ui_ChronicleContent.childCount; i--, i++) {
			GameObject.DestroyImmediate (ui_ChronicleContent.GetChild (i).gameObject);
    	}
        galaxyList.Clear ();
     	if (curType == ChronicleType.GalaxyType) {
            // Sorting res.galaxyInfo in place changes the model's list order, which refreshView
            // later walks.
            ChronicleCtr.instance.Model.res.galaxyInfo.Sort (sortGalaxyByChronicleId);
     		for (int i = 0; i < ChronicleCtr.instance.Model.res.galaxyInfo.Count; i++) {
     			GameObject galaxyUI = GameObject.Instantiate (ui_GalaxyInfoPanel.gameObject) as GameObject;
     			galaxyUI.transform.SetParent (ui_ChronicleContent);
				galaxyUI.transform.localScale = Vector3.one;
				galaxyUI.transform.localPosition = Vector3.zero;
				GalaxyCellComp galaxyComp = new GalaxyCellComp ();
				galaxyComp.DoStart (galaxyUI, ChronicleCtr.instance.Model.res.galaxyInfo[i],i);
				galaxyList.Add (galaxyComp);
				galaxyUI.SetActive (true);
			}
			// Layout is redone before scrolling so the child positions and sizes read below are
			// current.
			reDisContentListView ();
			ui_ChronicleContentScrollView.goToIndex (0);
			for (int i = 0; i < galaxyList.Count; i++) {
                // Finds the first galaxy cell that is still running, finished with an unclaimed
                // reward, or locked; the loop stops at that cell whether or not it scrolls.
                if (ChronicleCtr.instance.getTaskStatus(galaxyList [i].curGalsxyInfo) == TaskStatus.OverFinishUnget || ChronicleCtr.instance.getTaskStatus(galaxyList [i].curGalsxyInfo) ==  TaskStatus.Unover || !galaxyList [i].curGalsxyInfo.isUnlocked) {
                    Rect viewRect = ui_ChronicleContentScrollView.gameObject.GetComponent<RectTransform> ().rect;
                    Vector2 viewVectory = new Vector2 (viewRect.width, ui_ChronicleContentScrollView.gameObject.GetComponent<RectTransform> ().rect.height);
                    Vector2 contentVector = ui_ChronicleContent.gameObject.GetComponent<RectTransform> ().sizeDelta;
                    Vector2 childConstentVector = ui_ChronicleContent.GetChild (i).GetComponent<RectTransform>().sizeDelta;
                    Vector3 contentPos = ui_ChronicleContent.transform.localPosition;
                    float galaxyPos = Mathf.Abs(ui_ChronicleContent.GetChild (i).localPosition.y);
                    // Scrolls only when the cell's position plus its height exceeds the view
                    // height, meaning it ends below the visible area while the list sits at the
                    // top.
                    if(viewVectory.y - galaxyPos - childConstentVector.y < 0){

                        float moveY = contentVector.y - viewVectory.y;
                        float curMoveY = galaxyPos - viewVectory.y + childConstentVector.y;
                        ui_ChronicleContentScrollView.gameObject.GetComponent<ScrollRect> ().doMoveX(curMoveY,0.5f);
                        // Tweens verticalNormalizedPosition so the cell's bottom meets the view
                        // bottom: content height 1000 and view height 400 give moveY 600; a cell
                        // at y 500 with height 100 gives curMoveY 200 and a target of (600 - 200)
                        // / 600 ≈ 0.67, where 1 is the top.
                        DOTween.To (() => ui_ChronicleContentScrollView.gameObject.GetComponent<ScrollRect> ().verticalNormalizedPosition, x => ui_ChronicleContentScrollView.gameObject.GetComponent<ScrollRect> ().verticalNormalizedPosition = x, (moveY - curMoveY) / moveY, 1).SetTarget (ui_ChronicleContentScrollView);
                    }
					break;
				}
			}
		} else {
			// Planet cells for the chosen star come from plantInfoDic, sorted by chronicle t_id; a
			// star with no records yields an empty list.
			Dictionary<int, Message.PlanetInfo> dic = getStarPlanetInfo (starId);
			List<Message.PlanetInfo> infoList = new List<Message.PlanetInfo> ();
			infoList.Clear ();
			if (dic != null) {
				infoList.AddRange (dic.Values);
			}
			infoList.Sort (sortStarByChronicleId);
			for (int i = 0; i < infoList.Count; i++) {
				GameObject starUi = GameObject.Instantiate (ui_StarInfoPanel.gameObject) as GameObject;
				starUi.transform.SetParent (ui_ChronicleContent);
				starUi.transform.localScale = Vector3.one;
				starUi.transform.localPosition = Vector3.zero;
				starUi.SetActive (true);
				// Star cell comps are not stored, so changes reach them only through a rebuild.
				StarCellComp comp = new StarCellComp ();
				comp.DoStart (starUi, infoList[i]);
			}
			reDisContentListView ();
            ui_ChronicleContentScrollView.goToIndex (0);
		}
    }


    private void reDisContentListView()
    {
        UIScrollRectEx list = ui_ChronicleContentScrollView;
        // The scroll offset is saved and restored around the relayout so rebuilding the children
        // does not move the view by itself.
        float oldPos = list.GetOffset ();
        list.ReListChildern();
        list.Reposition(true,true);
        list.GotoOffset(oldPos);
    }


	public void displayChronicleInfo(object param){
		curparam = param;
		ui_ChronicleInfoPanel.gameObject.SetActive (true);
		// The two info images are shown exclusively; any param that is not a GalaxyInfo is treated
		// as a PlanetInfo.
		ui_StartInfoImage.gameObject.SetActive ((param is Message.GalaxyInfo) ? false : true);
		ui_GalaxyInfoImage.gameObject.SetActive ((param is Message.GalaxyInfo) ? true : false);
		if (param is Message.GalaxyInfo) {
			galaxyInfoComp.displayView (param as Message.GalaxyInfo);
            comp.DoStart (ui_GalaxyInfoImage.gameObject);
		} else {
			starInfoComp.displayView (param as Message.PlanetInfo);
            comp.DoStart (ui_StartInfoImage.gameObject);
		}
	}

    /// <summary>
    /// Orders null records last, then by the t_id of each record's chronicle bean;
    /// sortStarByChronicleId applies the same rules to planet records.
    /// </summary>
    private int sortGalaxyByChronicleId(Message.GalaxyInfo obj1, Message.GalaxyInfo obj2){
        if (obj1 == null && obj2 == null) {
            return 0;
        }
        if (obj1 != null && obj2 == null) {
            return -1;
        }
        if (obj1 == null && obj2 != null) {
            return 1;
        }
        t_chronicleBean bean1 = BeanFactory.getChronicleBean (obj1.baseInfo.cId);
        t_chronicleBean bean2 = BeanFactory.getChronicleBean (obj2.baseInfo.cId);
        if (bean1.t_id > bean2.t_id) {
            return 1;
        }
        if (bean1.t_id < bean2.t_id) {
            return -1;
        }
        return 0;
    }

    private int sortStarByChronicleId(Message.PlanetInfo obj1, Message.PlanetInfo obj2){
        if (obj1 == null && obj2 == null) {
            return 0;
        }
        if (obj1 != null && obj2 == null) {
            return -1;
        }
        if (obj1 == null && obj2 != null) {
            return 1;
        }
        t_chronicleBean bean1 = BeanFactory.getChronicleBean (obj1.baseInfo.cId);
        t_chronicleBean bean2 = BeanFactory.getChronicleBean (obj2.baseInfo.cId);
        if (bean1.t_id > bean2.t_id) {
            return 1;
        }
        if (bean1.t_id < bean2.t_id) {
            return -1;
        }
        return 0;
    }
}
