/*
 * Calls AutoSetGoProperty on the given GameObject, then subscribes onExchangeExp to that object's
 * Button click, so DoStart must run once before any click is handled.
 */
using UnityEngine;
using UnityEngine.UI;

///<summary>兑换阅历item</summary>
public class ExchangeExpComponent : ComponentEx
{
    public Text ui_ExpValue;
    public Text ui_zhuanhuanDes;

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
        go.GetComponent<Button>().onClick.AddListener(onExchangeExp);
    }

    private void onExchangeExp()
    {
    }


}
