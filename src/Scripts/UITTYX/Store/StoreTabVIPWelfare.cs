/*
 * VIP gift tab: it uses key "1" and the VIP cell type, and fills from MallService.VipGiftList
 * through setupView.
 */
using UnityEngine;

/// <summary>
/// VIP福利
/// </summary>
public class StoreTabVIPWelfare : StoreTab
{
    public GameObject NewTip;

    public override void onWinOpen()
    {
        this.eventKey = "1";
        this.itemType = StoreItem.StoreItemType.VIP;
        base.onWinOpen();
    }
    /// <summary>
    /// 刷新新礼包数量提示
    /// </summary>
    /// <param name="evt"></param>
    protected override void onTipChanged(BaseEvent evt)
    {
        // NewTip is shown only for a positive count, which goes into its TextNum child. Otherwise
        // NewTip is hidden.
        int num = SingletonTemplate<MallService>.Singleton.newVIPGiftNum;
        if (num > 0)
        {
            NewTip.SetActive(true);
            Transform obj = NewTip.transform.FindChild("TextNum");
            if (obj != null)
            {
                obj.GetComponent<UnityEngine.UI.Text>().text = num.ToString();
            }
        }
        else
        {
            NewTip.SetActive(false);
        }
    }
    protected override void reListView()
    {
        base.reListView();
        setupView(SingletonTemplate<MallService>.Singleton.VipGiftList);
    }
}
