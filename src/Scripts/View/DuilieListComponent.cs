/*
 * Builds and maintains the city build queue list. DoStart clears the panel, splits the events into
 * free and other queues, and for each non-empty group adds a header row followed by one
 * DuilieCellComponent per event. Cells are kept in queneCellDict under keys from getQueneCellKey,
 * so addQueneEvent updates a cell whose key is already present and creates the rest, while
 * removeQueneEvent destroys the matching cells. Each add or remove batch ends with one
 * reDisplayQueneView call, which lays out the scroll view again and keeps its offset.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Message;
using TestClassLibrary;
using Data.Beans;

public class DuilieListComponent : ComponentEx
{
    /// <summary>
    /// Maps "march"+uId and "build"+uId keys to their cells; DoStart recreates it empty.
    /// </summary>
    public Dictionary<string, DuilieCellComponent> queneCellDict;
    public Transform ui_DuilieDesCell;
    public Button ui_DuilieCell;
    public Transform ui_DuilieListView;
    public Transform ui_DuilieListPanel;
    private List<CityBuildEvent> freeEventList;
    private List<CityBuildEvent> addEventList;

    public void DoStart(GameObject obj, List<CityBuildEvent> eventList)
    {
        this.AutoSetGoProperty(this, obj);
        queneCellDict = new Dictionary<string, DuilieCellComponent>();
        // The decrement and increment cancel, so i stays 0 and each pass destroys the current
        // first child; DestroyImmediate detaches it at once, so childCount shrinks until the loop
        // ends.
        for (int i = 0; i < ui_DuilieListPanel.childCount; i--, i++)
        {
            DestroyImmediate(ui_DuilieListPanel.GetChild(i).gameObject);

        }
        if(ui_DuilieListPanel.childCount == 0)
        {
            // Zeroing the panel size and relisting resets the scroll view before the new rows are
            // added.
            ui_DuilieListPanel.gameObject.getComponent<RectTransform>().sizeDelta = Vector2.zero;
            ui_DuilieListView.gameObject.GetComponent<UIScrollRectEx>().ReListChildern();
        }

        freeEventList = new List<CityBuildEvent>();
        addEventList = new List<CityBuildEvent>();

        for (int i = 0; i < eventList.Count; i++)
        {
            var tmpevel = eventList[i];
            // Events are split by isFreeQueue into two groups, and each group is shown under its
            // own header.
            if (tmpevel.isFreeQueue)
            {
                freeEventList.Add(eventList[i]);
            }
            else
            {
                addEventList.Add(eventList[i]);
            }
        }

        if(freeEventList.Count > 0)
        {
            GameObject go = GameObject.Instantiate(ui_DuilieDesCell.gameObject) as GameObject;
            go.SetActive(true);
            // SetParent appends at the end, so the header comes before the cells that
            // addQueneEvent adds next.
            go.transform.SetParent(ui_DuilieListPanel);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            DuiLieDesCompenent cellCom = new DuiLieDesCompenent();
            // The header shows freeEventList.Count against the value read from config bean 42; the
            // other group uses bean 43.
            cellCom.DoStart(go, BeanFactory.getAnythingBean(42).value, freeEventList.Count, true);
            addQueneEvent(freeEventList.ToArray());
        }

        if(addEventList.Count > 0)
        {
            GameObject go2 = GameObject.Instantiate(ui_DuilieDesCell.gameObject) as GameObject;
            go2.SetActive(true);
            go2.transform.SetParent(ui_DuilieListPanel);
            go2.transform.localScale = Vector3.one;
            go2.transform.localPosition = Vector3.zero;

            DuiLieDesCompenent cellCom2 = new DuiLieDesCompenent();
            cellCom2.DoStart(go2, BeanFactory.getAnythingBean(43).value, addEventList.Count, false);
            addQueneEvent(addEventList.ToArray());
        }
        
    }

    public DuilieCellComponent getQueneCellComp(string id)
    {
        if (queneCellDict.ContainsKey(id)) {
			return queneCellDict[id];
		}
		return null;
    }

    public void addQueneEvent<T>(params T[] evts)
    {
        List<DuilieCellComponent> cellList = new List<DuilieCellComponent>();
        for (int i = 0; i < evts.Length; i++)
        {
            T evt = evts[i];
            string cellKey = getQueneCellKey(evt);
            // A key already in the dictionary is refreshed in place rather than added a second
            // time.
            if (queneCellDict.ContainsKey(cellKey))
            {
                // update the event
                DuilieCellComponent cell = queneCellDict[cellKey];
                cell.updateData(evt);
            }
            else
            {
                // add new event
                DuilieCellComponent cell = createQueneCellWithEvent(evt);
                cellList.Add(cell);

            }
        }
        // New cells are registered together, so the view is laid out once per batch.
        addQueneCell(cellList.ToArray());
    }

    public void removeQueneEvent<T>(params T[] evts)
    {
        List<DuilieCellComponent> cellList = new List<DuilieCellComponent>();
        for (int i = 0; i < evts.Length; i++)
        {
            T evt = evts[i];
            string cellKey = getQueneCellKey(evt);
            if (queneCellDict.ContainsKey(cellKey))
            {
                DuilieCellComponent cell = queneCellDict[cellKey];
                cellList.Add(cell);
            }
            else
            {
                // Keys that are not found are logged and skipped; the rest of the batch is still
                // removed.
                Debug.LogError("error: can not remove the not exsit event by id:" + cellKey);
            }
        }
        removeQueneCell(cellList.ToArray());
    }

    public string getQueneCellKey<T>(T evt)
    {
        string id = string.Empty;
        if(evt is MarchEvent)
        {
            MarchEvent marchevt = evt as MarchEvent;
            id = "march" + marchevt.uId;
            
        }
        else if(evt is CityBuildEvent)
        {
            CityBuildEvent buildEvt = evt as CityBuildEvent;
            // For example, a uId of 7 gives "build7"; an unrecognised type is logged and yields an
            // empty key.
            id = "build" + buildEvt.uId;
        }
        else
        {
            Debug.LogError("add the Quene event with unknow type");
        }
        
        return id;
    }

    public DuilieCellComponent createQueneCellWithEvent<T>(T evt)
    {
        GameObject go = GameObject.Instantiate(ui_DuilieCell.gameObject) as GameObject;
        go.transform.SetParent(ui_DuilieListPanel);
        go.SetActive(true);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        DuilieCellComponent cellCom = new DuilieCellComponent();
        cellCom.DoStart(go.transform, evt); 
        
        string id = getQueneCellKey(evt);
        return cellCom;
    }

    public void addQueneCell(params DuilieCellComponent[] cells)
    {
        for(int i=0;i<cells.Length;i++)
        {
            DuilieCellComponent cell = cells[i];
            if(queneCellDict.ContainsKey(cell.Id))
            {
                Debug.LogError("error:add the same event by id:" + cell.Id);
            }
            else
            {
                // Keys come from cell.Id, which must equal the getQueneCellKey result for later
                // lookups to find the cell.
                queneCellDict[cell.Id] = cell;
            }
        }
        reDisplayQueneView();
    }

    public void reDisplayQueneView()
    {
        var scrollRectEx = ui_DuilieListView.gameObject.GetComponent<UIScrollRectEx>();
        // The offset is captured before relisting and restored afterwards, so the list does not
        // jump when rows change.
        var offset = scrollRectEx.GetOffset();
        scrollRectEx.ReListChildern();
        scrollRectEx.Reposition(true,true);
        scrollRectEx.GotoOffset(offset);
    }
    public void removeQueneCell(params DuilieCellComponent[] cells)
    {
        for(int i=0;i<cells.Length;i++)
        {
            DuilieCellComponent cell = cells[i];
            if (queneCellDict.ContainsKey(cell.Id))
            {
                queneCellDict.Remove(cell.Id);
                // DestroyImmediate removes the row at once, before the layout below counts the
                // children.
                DestroyImmediate(cell.gameObject);
            }
            else
            {
                Debug.LogError("error:remove the not exist event  by id:" + cell.Id);
            }
        }
        reDisplayQueneView();
    }
}
