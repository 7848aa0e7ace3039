/*
 * Binds one rank-list cell: the union's name, and its rank turned into text by concatenating it
 * with an empty string.
 */
using UnityEngine.UI;
using Data.Beans;
using UnityEngine;



public class ChronicleRankCellComp : ComponentEx
{
    public Text ui_unionRank;
    public Text ui_unionName;

    public void DoStart(GameObject go,Message.TargetAndUnion info)
    {
        this.AutoSetGoProperty(this, go);
        ui_unionName.text = info.unionName;
        ui_unionRank.text = info.rank + "";
    }
}
