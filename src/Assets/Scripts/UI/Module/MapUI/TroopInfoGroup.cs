/*
 * Shows a sliding list of troop rows for either one map coordinate or an explicit set of troops.
 * Each show call clears the panel, clones the hidden row template once per troop, resizes the
 * scroll panel to fit the rows, and tweens the panel in from its right edge. hideTroopInfo
 * destroys every row and parks the panel off screen again. The coord field is set to (-1,-1) when
 * rows are not tied to a map point, and updateTroopInfo uses it to decide whether a new march
 * event should add a row.
 */
using System.Collections.Generic;
using UnityEngine;
using SGF;
using SGF.Grid;
using DG.Tweening;
using Message;

public class TroopInfoGroup : ComponentEx
{
    public GameObject mGo;
    public Transform ui_troopInfoItem;         //部队信息栏item
    public Transform ui_TroopScrollview;       //部队列表View
    public Transform ui_TroopScrollPanel;      //部队列表的画布
    public CityTroopItem cityTroopItem;        //点击所在的目标位置点
    private List<TroopInfoItem> troops;
    public Vector2 coord;
    private bool isShow = false;
    private float viewWidth;

    public TroopInfoGroup() { }

    public bool IsShow { get { return isShow; } }

    public void DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        troops = new List<TroopInfoItem>();
        this.mGo = go;
        mGo.SetActive(false);
        ui_troopInfoItem.gameObject.SetActive(false);

        // viewWidth is read before hideTroopInfo runs because hiding uses it as the off-screen X,
        // and the troops list must exist before that call because hiding clears it.
        viewWidth = ui_TroopScrollPanel.GetComponent<RectTransform>().sizeDelta.x;
        ui_TroopScrollview.gameObject.SetActive(true);
        ui_TroopScrollview.gameObject.getOrAddComponent<TroopTouchHandle>();
        hideTroopInfo();
    }

    /// <summary>
    /// 显示相应坐标点的Troops
    /// </summary>
    public void  showMarchTroopInfoByCoord(int starId, Vector2 coord)
    {
        this.coord = coord;
        List<TroopItem> list = DataMgr.instance.getMarchTroopItemsByCoord(starId, coord);
        // Nothing is shown when the coordinate has no march troops, because showTroopInfo returns
        // early on an empty array.
        showTroopInfo(list.ToArray());
    }

    public void showMarchTroopInfo(params TroopItem[] troops)
    {
        // (-1,-1) marks the list as not tied to a coordinate, so updateTroopInfo will not add rows
        // for it.
        this.coord = -Vector2.one;
        showTroopInfo(troops);
    }

    private void showTroopInfo(params TroopItem[] infos)
    {
        if (infos == null || infos.Length <= 0) return;

        // Hiding first empties the list and the panel, so the rows end up in the same order as
        // infos.
        hideTroopInfo();
        isShow = true;
        for (int i = 0; i < infos.Length; i++)
        {
            if (i < troops.Count)
            {
                TroopInfoItem cell = troops[i];
                cell.updateTroopInfo(infos[i]);
            }
            else
            {
                createTroopInfoItem(infos[i]);
            }
            reDisplayTroopInfoView();
        }
        isShow = true;
        mGo.gameObject.SetActive(true);

        // Any running slide tween is killed before a new slide from viewWidth to X = 0 over half a
        // second.
        ui_TroopScrollPanel.transform.DOKill();
        ui_TroopScrollPanel.DOLocalMoveX(0, 0.5f).SetEase(Ease.Linear);
    }

    public void hideTroopInfo()
    {
        this.isShow = false;
        
        troops.Clear();

        // j never moves past 0, so child 0 is destroyed on each pass until childCount reaches
        // zero; this relies on DestroyImmediate detaching the child at once.
        for (int j = 0; j < ui_TroopScrollPanel.childCount; j--, j++)
        {
            GameObject.DestroyImmediate(ui_TroopScrollPanel.GetChild(j).gameObject);
        }

        ui_TroopScrollPanel.transform.DOKill();
        mGo.gameObject.SetActive(false);
         // Hidden means shifted right by the panel's own width, which is where the next show tween
         // starts.
         ui_TroopScrollPanel.transform.setLocalX(viewWidth);
    }

    public void hideTroopInfo(int troopId)
    {
        TroopInfoItem item = getTroopInfoItem(troopId);

        if (item != null)
        {
            // Removing the only remaining row hides and resets the whole group instead of leaving
            // an empty panel.
            if (troops.Count <= 1)
            {
                hideTroopInfo();
                return;
            }
            else
            {
                removeTroopInfo(item);
            }
        }
    }

    public void removeTroopInfo(params TroopInfoItem[] cells)
    {
        for (int k = 0; k < cells.Length; k++)
        {
            TroopInfoItem cell = cells[k];

            if (this.troops.Contains(cell))
            {
                this.troops.Remove(cell);
                GameObject.DestroyImmediate(cell.gameObject);
            }
            else
            {
                // A row that is not in the list is only logged and not destroyed; the rows that
                // are found are still removed.
                Debug.LogError("error:remove the not exist TroopInfoItem  by id:" + cell.troopItem.troopId);
            }
        }
        reDisplayTroopInfoView();
    }

    /// <summary>
    /// 重新排列itemView
    /// </summary>
    public void reDisplayTroopInfoView()
    {
        float height = ui_troopInfoItem.GetComponent<RectTransform>().sizeDelta.y;
        // Panel height is the template row height times the row count, e.g. 3 rows of 80 units
        // gives 240.
        ui_TroopScrollPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(viewWidth, height * troops.Count);
    }

    public void addTroopInfo(TroopItem info)
    {
        // Rows are only added while the group is shown; otherwise the call does nothing.
        if (isShow)
        {
            TroopInfoItem item = getTroopInfoItem(info.troopId);

            if (item == null)
            {
                item = createTroopInfoItem(info);
                if (troops.Count > 0)
                {
                    item.gameObject.transform.SetSiblingIndex(troops[troops.Count-1].gameObject.transform.GetSiblingIndex());
                }
            }
            reDisplayTroopInfoView();
        }
    }
    public void updateTroopInfo(TroopItem info)
    {
        if (isShow)
        {
            Point endPoint = null;
            MarchEvent args = info.Evt.evtSD; 
            TroopInfoItem item  = getTroopInfoItemByEvtId(args.uId);
            if (item != null)
            {
                // This removal test reads the event stored on the existing row, not the incoming
                // info.
                if (item.troopItem.Evt.evtSD.type == MarchEvtType.eveOver || item.troopItem.Evt.evtSD.filedType == EnumFieldType.noField)
                {
                    removeTroopInfo(item);
                }
                else
                {
                    item.updateTroopInfo(info);
                }
            }
            else //判断是否显示没有添加的部队
            {
                if (args.type == MarchEvtType.evtFightDraw || args.type == MarchEvtType.evtQuartere || args.type == MarchEvtType.evtTunTian || args.type == MarchEvtType.evtTraining || args.type == MarchEvtType.evtDispatch)
                {
                    endPoint = args.endPoint;
                    // A row is only added when the group is bound to a real coordinate and the
                    // event's end point is that coordinate.
                    if (!coord.isEqualCoord(-Vector2.one) && coord.isEqualCoord(endPoint))
                    {
                        addTroopInfo(info);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 创建行军item（条件：只创建目标位置点的TroopInfoItem）
    /// </summary>
    public TroopInfoItem createTroopInfoItem(TroopItem troopInfo)
    {
        TroopInfoItem item = new TroopInfoItem();
        // Each row is a clone of the inactive template, reparented under the scroll panel with its
        // scale and position reset, then activated.
        GameObject go = GameObject.Instantiate(ui_troopInfoItem.gameObject);
        go.transform.SetParent(ui_TroopScrollPanel);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.SetActive(true);
        
        item.DoStart(go, troopInfo);
        // The list order follows creation order, and it is the list count that
        // reDisplayTroopInfoView uses for sizing.
        this.troops.Add(item);

        return item;
    }

    public TroopInfoItem getTroopInfoItem(int troopId)
    {
        // Linear search that returns the first row with a matching troopId, or null if no row
        // matches.
        for (int i = 0; i < troops.Count; i++)
        {
            if (troops[i].troopItem.troopId == troopId)
            {
                return troops[i];
            }
        }
        return null;
    }

    public TroopInfoItem getTroopInfoItemByEvtId(long evtId)
    {
        for (int j = 0; j < troops.Count; j++)
        {
            // Same lookup, keyed on the march event's uId instead of the troop id.
            if (troops[j].troopItem.Evt.evtSD.uId == evtId)
            {
                return troops[j];
            }
        }
        return null;
    }
}
