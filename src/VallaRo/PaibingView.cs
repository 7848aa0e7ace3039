/*
 * Builds the march dispatch screen. On load it registers itself with PaibingCtr and calls
 * displayView, which pans the region map to the model's tile, rebuilds the list of source cities
 * with valid troops, fades the panels in and slides the troop area up. Selecting the first city
 * cell through FortressCellComponent.setSelected calls displayTroopView, which fills the troop row
 * for that city. goTemp is the highlight frame shared with the cells. isClosed makes closeView
 * tear the screen down once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIExtensionsNamespace;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class PaibingView: UIView<PaibingView>
{    
    public Transform ui_PaibingView;
    public Button ui_CloseForPlane;
    public Text ui_PaibingTypeText;
    public Transform ui_PaibingTitleBg; 
    public Transform ui_FortressesTitleImageBg;
    public Transform ui_FortressesImageBg; 
    public Transform ui_FortressesListPanel;
    public Transform ui_FortressesListView;
    public Transform ui_FortressesCell;
    public Transform ui_PanelDown;
    public Transform ui_TroopsViewBg;
    public Transform ui_TroopItem;
    public Transform ui_TroopsScrollView;
    public Transform ui_TroopsContent;
    public Transform ui_ChooseTroopBg;
    public Transform ui_PanelTroopInfo;

    /// <summary>
    /// Troop background width captured at load, used as the starting width on every
    /// displayTroopView call so repeated selections do not keep growing it.
    /// </summary>
    private float troopsViewBgWith;    
    /// <summary>
    /// Frame Transform of the currently highlighted city cell. FortressCellComponent.setSelected
    /// reads it to hide the previous highlight and then replaces it.
    /// </summary>
    public Transform goTemp = null;    
    public List<FortressCellComponent> fortressCellList;   
    public List<TroopsCellComponent> troopsCellList;
    /// <summary>
    /// Set on load and on the first closeView, so a second close call does nothing.
    /// </summary>
    public bool isClosed;

    public PaibingModel model
    {
        get
        {
            return PaibingCtr.instance.model;
        }
    }

    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();

        isClosed = false;

        AutoSetGoProperty(this);
        // Registering here lets the cells reach this view through PaibingCtr.instance.view.
        PaibingCtr.instance.view = this;
        RootObject.SetActive(true);
        // The troop template stays hidden and only its clones are activated.
        ui_TroopItem.gameObject.SetActive(false);

        ui_PaibingView.gameObject.getComponent<Canvas>().worldCamera = CommonCtr.instance.view.ui_Camera_MainUI;
        isHideDetailTroopInfoView(true);

        if(PaibingCtr.instance.model != null) 
        {
            ui_PaibingTypeText.text = PaibingCtr.instance.model.titleText;
        }

        fortressCellList = new List<FortressCellComponent>();
        troopsCellList = new List<TroopsCellComponent>();        
        // The close button stays disabled until the bottom panel fade finishes in displayView.
        ui_CloseForPlane.enabled = false;    
        goTemp = null;
        // Removing before adding keeps a single closeView listener if the load runs again on the
        // same button.
        ui_CloseForPlane.onClick.RemoveListener(closeView);
        ui_CloseForPlane.onClick.AddListener(closeView);
        ui_TroopsScrollView.gameObject.GetComponent<ScrollRect>().horizontal = false;
        troopsViewBgWith = ui_TroopsViewBg.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        displayView();
    }

    public void SelectfortressCell(int index)
    {
        // Indices at or past Count are ignored, so selecting 0 on an empty list does nothing.
        if (index < fortressCellList.Count)
        {
            FortressCellComponent cell = fortressCellList[index];
            cell.setSelected();
        }
    }

    void displayView()
    {
        RegionMapManager.instance.toMoveToCoordinate(PaibingCtr.instance.model.tile.MCoord2, null, 0.5f);
        
        displayFortressView();

        // Killing running tweens first stops a previous opening animation from fighting the new
        // fades and moves.
        ui_PaibingTitleBg.transform.DOKill();
        ui_PanelDown.transform.DOKill();

        ui_PaibingTitleBg.gameObject.GetComponent<CanvasGroup>().DOFade(1,1f);
        ui_PanelDown.gameObject.GetComponent<CanvasGroup>().DOFade(1, 1f)
            .OnComplete(()=>{
                ui_CloseForPlane.enabled = true;
            });
        
        var uICasScalerTemp = ui_PaibingView.gameObject.getComponent<CanvasScaler>();
        float halfScreenHeight, DownPanelHeight;        
        // Half the reference height sets the bottom baseline, e.g. a reference height of 1080
        // gives 540, so the troop background starts at 110 - 540 = -430 and rises to 182 - 540 =
        // -358. All three parts move up by 72 over one second.
        halfScreenHeight = uICasScalerTemp.referenceResolution.y * 0.5f;
        DownPanelHeight = ui_PanelDown.gameObject.GetComponent<RectTransform>().sizeDelta.y;

        //bottom
        ui_TroopsViewBg.transform.DOKill();
        ui_TroopsScrollView.transform.DOKill();
        ui_ChooseTroopBg.transform.DOKill();
        ui_TroopsViewBg.transform.localPosition = new Vector3(ui_TroopsViewBg.localPosition.x, 110 - halfScreenHeight, 0);
        ui_TroopsScrollView.transform.localPosition = new Vector3(ui_TroopsScrollView.localPosition.x, 124 - halfScreenHeight, 0);
        ui_ChooseTroopBg.transform.localPosition = new Vector3(ui_ChooseTroopBg.localPosition.x, 0 - halfScreenHeight, 0);

        ui_TroopsViewBg.transform.DOLocalMoveY(182 - halfScreenHeight, 1f);
        ui_TroopsScrollView.transform.DOLocalMoveY(196 - halfScreenHeight, 1f);
        ui_ChooseTroopBg.transform.DOLocalMoveY(72 - halfScreenHeight, 1f);
    }

    public float getDistance(Vector2 fromCoord, Vector2 toCoord)
    {
        return 1;
    }

    void displayFortressView()
    {
        float ImageWidth, ImageHeight;
        ImageWidth = ui_FortressesImageBg.gameObject.GetComponent<RectTransform>().sizeDelta.x;
        ImageHeight = ui_FortressesImageBg.gameObject.GetComponent<RectTransform>().sizeDelta.y;
        
        // DestroyImmediate removes the child at once and shifts the rest down, so i-- keeps the
        // index at 0 until no children remain.
        for (var i = 0; i < ui_FortressesListPanel.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_FortressesListPanel.GetChild(i).gameObject);
            i--;
        }

        //reset the list content size
        if(ui_FortressesListPanel.childCount == 0)
        {
            // The empty list content is reset to zero size and re-listed before new cells are
            // added.
            ui_FortressesListPanel.gameObject.getComponent<RectTransform>().sizeDelta = Vector2.zero;
            ui_FortressesListView.gameObject.GetComponent<UIScrollRectEx>().ReListChildern();
        }

        int starId = SingletonEx<PaibingCtr>.instance.model.tile.starId;
        CityTroopGroup cityTroopGrop = new CityTroopGroup(-1);
        cityTroopGrop.sortWithEndCoord(SingletonEx<PaibingCtr>.instance.model.tile.MCoord2);
        List<CityTroopItem> cityTroopItemList = cityTroopGrop.getValidTroops();

        // For a dispatch, the first city standing on the target tile is removed, so that city is
        // not offered as a source for its own tile.
        if (model.handleType == Message.MarchHandleType.mapDispatch)
        {
            CityTroopItem findCityItem = null;
            foreach (CityTroopItem cityItem in cityTroopItemList)
            {
                if (ToolsEx.isEqualCoord(cityItem.city.coord, model.tile.MCoord2))
                {
                    findCityItem = cityItem;
                    break;
                }
            }
            if (findCityItem != null)
            {
                cityTroopItemList.Remove(findCityItem);
            }
        }

        int fortressesNum = cityTroopItemList.Count;
        // The tile currently held by the tile menu is passed to each cell for its distance and
        // march path.
        MapTile TargetTileTemp = RegionMapviewCtr.instance.view.tileMenu.tile;

        //clear the fortess list
        fortressCellList.Clear();
        ui_FortressesCell.gameObject.SetActive(false);
        for (var fortressIndex = 0; fortressIndex < fortressesNum; fortressIndex++)
        {
            GameObject goTemp = GameObject.Instantiate(ui_FortressesCell.gameObject);
            goTemp.SetActive(true);
            goTemp.transform.SetParent(ui_FortressesListPanel);
            goTemp.transform.localScale = Vector3.one;
            goTemp.transform.localPosition = Vector3.zero;

            FortressCellComponent cell = new FortressCellComponent();
            CityTroopItem cityTroopItemTemp = cityTroopItemList[fortressIndex];
            cell.DoStart(goTemp.transform, cityTroopItemTemp, TargetTileTemp);
            fortressCellList.Add(cell);

            // Index 1 adds the cell height plus 2, while index 0 and every index from 2 reset the
            // height to the list view height plus 12. For example, two cells give list height + 14
            // + cell height, three or more give list height + 12, and no cells leave the original
            // height.
            if (fortressIndex > 0 && fortressIndex < 2)
            {
                ImageHeight += goTemp.GetComponent<RectTransform>().sizeDelta.y + 2;
            }
            else
            {
                ImageHeight = ui_FortressesListView.gameObject.GetComponent<RectTransform>().sizeDelta.y + 12;
            }
        }

        ui_FortressesImageBg.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(ImageWidth, ImageHeight);


        var uiScrollRectComp = ui_FortressesListView.gameObject.GetComponent<UIScrollRectEx>();
        // The scroll offset is read before re-listing and restored after repositioning, so the
        // list keeps its place.
        float offset = uiScrollRectComp.GetOffset();
        uiScrollRectComp.ReListChildern();
        uiScrollRectComp.Reposition(true, true);
        uiScrollRectComp.GotoOffset(offset);
        // Auto-selecting the first cell fills the troop row and draws the march path for it.
        SelectfortressCell(0);
        ui_FortressesTitleImageBg.gameObject.SetActive(true);
        ui_FortressesImageBg.gameObject.SetActive(true);
        ui_FortressesListView.gameObject.SetActive(true);

    }

    public void displayTroopView(CityTroopItem cityTroopItem)
    {
        // Starts from the width saved at load. Each troop after the first adds its width plus 20,
        // e.g. a base of 300 and three 100-wide troops give 300 + 120 + 120 = 540. The height is
        // kept.
        float ImageWidth = troopsViewBgWith;
        float ImageHeight;
        ImageHeight = ui_TroopsViewBg.gameObject.GetComponent<RectTransform>().sizeDelta.y;

        // Same delete-in-place loop as the city list. The index stays at 0 until the content is
        // empty.
        for (var i = 0; i < ui_TroopsContent.childCount; i++)
        {
            GameObject.DestroyImmediate(ui_TroopsContent.GetChild(i).gameObject);
            i--;
        }

        List<TroopItem> cityTroopVALid = cityTroopItem.getValidTroops();
        int troopsCountTemp = cityTroopVALid.Count;

        ui_TroopItem.gameObject.SetActive(false);
        for (var troopsIndexTemp = 0; troopsIndexTemp < troopsCountTemp; troopsIndexTemp++)
        {
            GameObject goTroop = GameObject.Instantiate(ui_TroopItem.gameObject);
            goTroop.SetActive(true);
            goTroop.transform.SetParent(ui_TroopsContent);
            goTroop.transform.localScale = Vector3.one;
            goTroop.transform.localPosition = Vector3.zero;

            TroopItem troopItem = cityTroopVALid[troopsIndexTemp];
            TroopsCellComponent TroopCell = new TroopsCellComponent();
            TroopCell.DoStart(goTroop, troopItem, cityTroopItem);

            if (troopsIndexTemp > 0)
            {                
                ImageWidth += goTroop.GetComponent<RectTransform>().sizeDelta.x + 20;
            }
        }

        ui_TroopsViewBg.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(ImageWidth, ImageHeight);
    }

    public void closeView()
    {
        if (isClosed == false)
        {
            isClosed = true;
            // The preview path, tile menu and main interface are reset before the scene is popped.
            RegionMapviewCtr.instance.hidePreMarchPath();
            RegionMapviewCtr.instance.hideTileMenu(MapTileMenu.HideType.all);
            MainInterfaceCtr.instance.view.fadeView(false);
            Singleton<SceneManagerEx>.instance.PopScene();
        }
    }

    public void isHideDetailTroopInfoView(bool isHide)
    {
        // Passing true hides the detail panel and false shows it.
        ui_PanelTroopInfo.gameObject.SetActive(!isHide);
    }
}
