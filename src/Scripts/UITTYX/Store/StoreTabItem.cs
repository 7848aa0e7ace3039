/*
 * Merchandise tab: it uses key "2" and the Item cell type, and builds its rows from
 * MallService.MerchandiseList through setupView. When the new-item count is positive, it is
 * written into Tip's TextNum child.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 商城的道具表
/// </summary>
public class StoreTabItem : StoreTab
{
    public ZUITable Table;

    public override void onWinOpen()
    {
        this.eventKey = "2";
        this.itemType = StoreItem.StoreItemType.Item;
        base.onWinOpen();
    }
    protected override void onTipChanged(BaseEvent evt)
    {
        int num = SingletonTemplate<MallService>.Singleton.newItemNum;
        if (num > 0)
        {
            Transform obj = Tip.transform.FindChild("TextNum");
            if (obj != null)
            {
                obj.GetComponent<Text>().text = num.ToString();
            }
        }
        // Runs on every tip event, so onTableIndexChanged is registered again each time.
        Table.AddChangeIndexCallback(onTableIndexChanged);
    }
    private void onTableIndexChanged(int index)
    {
    }
    protected override void reListView()
    {
        base.reListView();
        setupView(SingletonTemplate<MallService>.Singleton.MerchandiseList);
    }
}
