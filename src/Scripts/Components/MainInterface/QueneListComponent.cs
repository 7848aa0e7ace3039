/*
 * Keeps the main interface's queue list: one QueneCellComponent per march or build event, stored
 * in queneCellDict under a "march" or "build" prefixed id, plus a clearance placeholder that
 * separates the two kinds. origin_Start must run first, since it creates the dictionary, empties
 * the panel and adds the placeholder. addQueneEvent and removeQueneEvent turn events into keys and
 * update, create or collect cells. They then hand the batch to addQueneCell or removeQueneCell,
 * which change the dictionary and refresh the scroll view once per call.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QueneListComponent : ComponentEx
{

    public Dictionary<string, QueneCellComponent> queneCellDict;
    public Transform ui_ClearanceCell;
    public Button ui_QueneCell;
    public Transform ui_QueneListView;
    public Transform ui_QueneListPanel; 

	public void DoStart(GameObject obj)
    {
        AutoSetGoProperty(this, obj);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        queneCellDict = new Dictionary<string, QueneCellComponent>();
        ui_QueneListView.GetComponent<UIScrollRectEx>().DisableInvisileObj = false;
        // As in QueneCellComponent, i stays 0 and each pass destroys the first child until the
        // panel is empty.
        for (int i = 0; i < ui_QueneListPanel.childCount; i--, i++)
        {
            GameObject.DestroyImmediate(ui_QueneListPanel.GetChild(i).gameObject);
        }

        if (ui_QueneListPanel.childCount == 0)
        {
            ui_QueneListPanel.gameObject.getComponent<RectTransform>().sizeDelta = Vector2.zero;
            ui_QueneListView.gameObject.GetComponent<UIScrollRectEx>().ReListChildern();
        }


        // The placeholder is cloned from ui_ClearanceCell and given the template's name, because
        // sortQueneCell finds it by that name with FindChild.
        GameObject obj = GameObject.Instantiate(ui_ClearanceCell.gameObject) as GameObject;
        obj.gameObject.name = ui_ClearanceCell.name;
        obj.SetActive(true);
        obj.transform.SetParent(ui_QueneListPanel);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Returns the cell stored under the key, or null when there is none.
    /// </summary>
    public QueneCellComponent getQueneCellComp(string id)
    {
        if (queneCellDict.ContainsKey(id))
        {
            return queneCellDict[id];
        }
        else
        {
            return null;
        }

    }

    //================================

    public void addQueneEvent<T>(params T[] evts)
    {

        // New cells are gathered and added in a single addQueneCell call, so sorting and the
        // redisplay run once per batch. They still run when every event only updated an existing
        // cell.
        List<QueneCellComponent> newCell = new List<QueneCellComponent>();
        for (int i = 0; i < evts.Length; i++)
        {
            T evt = evts[i];
            string id = getQueneCellKey(evt);

            // An event whose key already has a cell refreshes that cell in place instead of
            // creating another.
            if (queneCellDict.ContainsKey(id))
            {
                QueneCellComponent cell = queneCellDict[id];
                cell.updateData(evt);
            }
            else
            {
                QueneCellComponent cell = createQueneCellWithEvent(evt);
                newCell.Add(cell);
            }
        }
        addQueneCell(newCell.ToArray());
    }

    public void removeQueneEvent<T>(params T[] evts)
    {
        List<QueneCellComponent> rCell = new List<QueneCellComponent>();
        for (int i = 0; i < evts.Length; i++)
        {
            T evt = evts[i];
            string id = getQueneCellKey(evt);

            // Unknown keys are logged and skipped, so the rest of the batch is still removed.
            if (queneCellDict.ContainsKey(id))
            {
                QueneCellComponent cell = queneCellDict[id];
                rCell.Add(cell);
            }
            else
            {
                Debug.LogError("error: can not remove the not exsit event by id:" + id);
            }
        }


        removeQueneCell(rCell.ToArray());
    }

    /// <summary>
    /// Builds the same string QueneCellComponent.updateData stores as Id. An event of any other
    /// type logs an error and yields an empty string.
    /// </summary>
    public string getQueneCellKey<T>(T evt)
    {
        string uId = string.Empty;
        if (evt is MarchEvtModel)
        {
            // 行军
            MarchEvtModel marchEvent = evt as MarchEvtModel;
            uId = "march" + marchEvent.evtSD.uId;
        }
        else if (evt is Message.CityBuildEvent)
        {
            // 建造
            Message.CityBuildEvent cityBuildEvent = (Message.CityBuildEvent)(object)evt;
            uId = "build" + cityBuildEvent.uId;
        }
        else
        {
            Debug.LogError("add the Quene event with unknow type");
        }
        return uId;
    }

    /// <summary>
    /// Clones the ui_QueneCell button template under the list panel and binds a new
    /// QueneCellComponent to the clone with the event. The cell is not yet in queneCellDict;
    /// addQueneCell puts it there.
    /// </summary>
    public QueneCellComponent createQueneCellWithEvent<T>(T evt)
    {
        GameObject obj = GameObject.Instantiate(ui_QueneCell.gameObject) as GameObject;
        obj.transform.SetParent(ui_QueneListPanel);
        obj.SetActive(true);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        QueneCellComponent cell = new QueneCellComponent();
        cell.DoStart(obj.transform, evt);
        string uId = getQueneCellKey(evt);
        return cell;
    }


    public void addQueneCell(params QueneCellComponent[] cells)
    {
        for (int i = 0; i < cells.Length; i++)
        {
            QueneCellComponent cell = cells[i];
            // Cells are stored under their own Id, so lookups through getQueneCellKey find them
            // only while both build the same string. A cell with an Id already present is logged
            // and not stored.
            if (queneCellDict.ContainsKey(cell.Id))
            {
                Debug.LogError("error:add the same event by id:" + cell.Id);
            }
            else
            {
                queneCellDict[cell.Id] = cell;
            }
        }

        sortQueneCell();

        reDisplayQueneView();
    }

    /// <summary>
    /// Rebuilds sibling order: march cells first, then the placeholder, then build cells. order is
    /// incremented before each use, so with two marches and one build the indices passed are 1 and
    /// 2 for the marches, 3 for the placeholder and 4 for the build. Within one type, order follows
    /// Dictionary enumeration, which .NET does not define.
    /// </summary>
    private void sortQueneCell()
    {
        // 0号对于行军队列
        int order = 0;
        foreach (QueneCellComponent cell in queneCellDict.Values)
        {

            if (cell.Type == QueneCellComponent.CellType.March)
            {
                order++;
                cell.gameObject.transform.SetParent(ui_QueneListPanel);
                cell.gameObject.transform.SetSiblingIndex(order);
            }
        }

        order++;
        var clearanceCell = ui_QueneListPanel.FindChild(ui_ClearanceCell.name);//占位符
        clearanceCell.SetParent(ui_QueneListPanel);
        clearanceCell.SetSiblingIndex(order);

        foreach (QueneCellComponent cell in queneCellDict.Values)
        {

            if (cell.Type == QueneCellComponent.CellType.build)
            {
                order++;
                cell.gameObject.transform.SetParent(ui_QueneListPanel);
                cell.gameObject.transform.SetSiblingIndex(order);
            }
        }
    }

    /// <summary>
    /// Asks the scroll view to redisplay after the children change; it runs after every add and
    /// remove.
    /// </summary>
    public void reDisplayQueneView()
    {
        UIScrollRectEx scrollView = ui_QueneListView.gameObject.GetComponent<UIScrollRectEx>();
        scrollView.reDisplay(true, true, true);
    }

    public void removeQueneCell(params QueneCellComponent[] cells)
    {
        for (int i = 0; i < cells.Length; i++)
        {
            QueneCellComponent cell = cells[i];
            if (queneCellDict.ContainsKey(cell.Id))
            {
                // The entry leaves the dictionary before its object is destroyed immediately, so
                // the following redisplay no longer sees it.
                queneCellDict.Remove(cell.Id);
                GameObject.DestroyImmediate(cell.gameObject);
            }
            else
            {
                Debug.LogError("error:remove the not exist event  by id:" + cell.Id);
            }

        }

        reDisplayQueneView();
    }
}
