/*
 * Fills one ranking row with the rank index before the cyan user name, and the rank type label
 * before its value, all within DoStart after binding.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using NewResourceSolution;

public class RankCellComp : ComponentEx
{
    public Text ui_RankPlayerText;
    public Text ui_DistributeValueText;

    public void DoStart(GameObject go, int idx, string userName, int num, string rankType)
    {
        AutoSetGoProperty(this, go);
        ui_RankPlayerText.text = idx + " <color=#32FFFE>" + userName + "</color>";
        ui_DistributeValueText.text = rankType + " " + num;
    }
}
