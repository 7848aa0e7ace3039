/*
 * Fills the tip that lists the prestige needed per YaoSai and per FenCheng. updateData builds two
 * lists of '+'-separated strings from MapBuild's config getters and the user's prestige.
 * updateContent replaces each grid's children with one CountTipCell per string and resizes the
 * grid, and ReDisplayListView relays the scroll view while keeping its offset. MapBuild creates
 * this through DoStart with itself as owner, and the OK button closes the tip through
 * MapBuild.hideChildView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapBuildCountTip : ComponentEx
{
	    MapBuild mapBuild;

    private Text ui_titleText;
    public Transform ui_contentCell;
    public Text ui_desText;
    public Text ui_yaoSaiTitleText;
    public Text ui_fenChengTitleText;
    public Transform ui_yaoSaiGrid;
    public Transform ui_fenChengGrid;

    public Button ui_okButton;
    public Transform ui_arrowUp;
    public Transform ui_arrowDown;

    public UIScrollRectEx ui_ScrollView;

    /// <summary>
    /// Chooses which grid updateContent and destoryCountTipCell work on.
    /// </summary>
    public enum contentType
    {
        yaoSai = 1,
        fenCheng = 2,
    }

    public void DoStart(GameObject go, MapBuild mapBuild)
    {
        this.AutoSetGoProperty(this, go);
        this.mapBuild = mapBuild;
        // Both scroll arrows start hidden; onScollBottom and onScollTop show one and hide the
        // other.
        ui_arrowDown.gameObject.SetActive(false);
        ui_arrowUp.gameObject.SetActive(false);
        addListeners();
    }


    void onScollBottom()
    {
        ui_arrowDown.gameObject.SetActive(true);
        ui_arrowUp.gameObject.SetActive(false);
    }

    void onScollTop()
    {
        ui_arrowDown.gameObject.SetActive(false);
        ui_arrowUp.gameObject.SetActive(true);
    }


    void addListeners()
    {
        removeListeners();
        ui_okButton.onClick.AddListener(hideView);
    }

    void removeListeners()
    {
        ui_okButton.onClick.RemoveListener(hideView);
    }

    public void updateData()
    {
        ui_desText.text = BeanFactory.getLanguageContent(30003);
        ui_yaoSaiTitleText.text = BeanFactory.getLanguageContent(30062);
        ui_fenChengTitleText.text = BeanFactory.getLanguageContent(30063);

        // Header rows join two language strings with '+' so CountTipCell puts them in its two text
        // fields.
        string firstContent = BeanFactory.getLanguageContent(30060) + "+" + BeanFactory.getLanguageContent(30010);
        string secondContent = BeanFactory.getLanguageContent(30061) + "+" + BeanFactory.getLanguageContent(30010);

        System.Collections.Generic.List<string> yaoSaiContent = new System.Collections.Generic.List<string>();
        yaoSaiContent.Add(firstContent);
        int curPre = SingletonEx<DataMgr>.instance.user.prestige.value;
        int count = mapBuild.disYaoSaiCount;
        int index = 0;
        string content = string.Empty;
        // middle is half the row count rounded up, and the header is inserted again just before
        // row index middle. With 5 rows, middle is 3 and the list reads header, 1, 2, 3, header,
        // 4, 5.
        int middle = Mathf.CeilToInt(count/2.0f);
        Debug.LogError(middle);
        for (int i = 0; i < count; i++)
        {
            index = i + 1;
            // Row i needs i * step + first prestige, so row 1 costs the first-build value. Rows
            // above the user's prestige get a third part, '1'.
            int pretige = i * mapBuild.perYaoSaiAddPrestige + mapBuild.FirstYaoSaiPrestige;
            content = index.ToString() + "+" + pretige.ToString();
            if (pretige > curPre)
            {
                content += "+1";
            }
            if(middle == i)
            {
                yaoSaiContent.Add(firstContent);
            }
            yaoSaiContent.Add(content);
        }

        System.Collections.Generic.List<string> fenChengContent = new System.Collections.Generic.List<string>();
        fenChengContent.Add(secondContent);
        // FenCheng rows run up to the configured cap rather than a prestige-derived count, with
        // the header repeated at the same halfway point.
        middle = Mathf.CeilToInt(mapBuild.maxFenChengCount / 2.0f);
        for (int i = 0; i < mapBuild.maxFenChengCount; i++)
        {
            index = i + 1;
            int pretige = i * mapBuild.perFenChengAddPrestige + mapBuild.FirstFenChengPrestige;
            content = index.ToString() + "+" + pretige.ToString();
            if (pretige > curPre)
            {
                content += "+1";
            }
            if (middle == i)
            {
                fenChengContent.Add(secondContent);
            }
            fenChengContent.Add(content);
        }

        updateContent(yaoSaiContent, contentType.yaoSai);
        updateContent(fenChengContent, contentType.fenCheng);
        ReDisplayListView();
    }

    void updateContent(System.Collections.Generic.List<string> content, contentType type)
    {
        // This grid's old cells are destroyed first, so opening the tip again does not stack rows.
        destoryCountTipCell(type);
        for (int i = 0; i < content.Count; i++)
        {
            // Each string becomes a copy of ui_contentCell, bound and filled by a new
            // CountTipCell, then parented to the matching grid with unit scale and zero local
            // position.
            GameObject item = UnityEngine.Object.Instantiate(ui_contentCell).gameObject;
            CountTipCell comp = new CountTipCell();
            comp.DoStart(item);
            comp.update(content[i]);
            switch (type)
            {
                case contentType.yaoSai:
                    item.transform.SetParent(ui_yaoSaiGrid);
                    break;
                case contentType.fenCheng:
                    item.transform.SetParent(ui_fenChengGrid);
                    break;
            }
            
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
        }

        //根据执行的个数 重新计算下高度
        int count = Mathf.CeilToInt(content.Count/2.0f);
        // The grid is sized as two entries per row, rounded up, times the cell height: 7 entries
        // give a height of 4 cells.
        switch (type)
        {
            case contentType.yaoSai:
                GridLayoutGroup yaoSaiGrid = ui_yaoSaiGrid.GetComponent<GridLayoutGroup>();
                ui_yaoSaiGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(ui_yaoSaiGrid.GetComponent<RectTransform>().sizeDelta.x,
                    yaoSaiGrid.cellSize.y * count);
                break;
            case contentType.fenCheng:
                GridLayoutGroup fenChenggrid = ui_fenChengGrid.GetComponent<GridLayoutGroup>();
                ui_fenChengGrid.GetComponent<RectTransform>().sizeDelta = new Vector2(ui_fenChengGrid.GetComponent<RectTransform>().sizeDelta.x,
                    fenChenggrid.cellSize.y * count);
                break;
        }
       
    }

    /// <summary>
    ///  重设列表
    /// </summary>
    public void ReDisplayListView()
    {
        // The offset is saved before the children are re-listed and repositioned, then restored,
        // so rebuilding the content does not move the scroll position.
        float offset = ui_ScrollView.GetOffset();
        ui_ScrollView.ReListChildern();
        ui_ScrollView.Reposition(true, true); 
        ui_ScrollView.GotoOffset(offset);

  
    }

    public void destoryCountTipCell(contentType type)
    {
        switch (type)
        {
            case contentType.yaoSai:
                // Child 0 is removed with DestroyImmediate so childCount drops on each pass and
                // the loop ends. Unity's deferred Destroy would leave the count unchanged within
                // the frame.
                while (ui_yaoSaiGrid.transform.childCount > 0)
                {
                    Transform t = ui_yaoSaiGrid.transform.GetChild(0);
                    GameObject.DestroyImmediate(t.gameObject);
                }
                break;
            case contentType.fenCheng:
                while (ui_fenChengGrid.transform.childCount > 0)
                {
                    Transform t = ui_fenChengGrid.transform.GetChild(0);
                    GameObject.DestroyImmediate(t.gameObject);
                }
                break;
            default:
                break;
        }
    }

    public void hideView()
    {
		// Pops the top of MapBuild's child view stack, which is this tip when it was opened
		// through onClickTip.
		mapBuild.hideChildView();

    }
}
