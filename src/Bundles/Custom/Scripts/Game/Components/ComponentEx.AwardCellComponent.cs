/*
 * Fills a reward cell with the item's icon and a "+ count" label (count 5 shows "+ 5"), then fits
 * the label to its text and widens the cell to match.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using Message;

public class AwardCellComponent : ComponentEx
{
	public Text ui_AwardNumText;
	public Image ui_AwardIconImage;

    public void DoStart(GameObject go, GameItem itemInfo)
    {
        AutoSetGoProperty(this, go);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_AwardIconImage, BeanFactory.getIconNameBeanById(itemInfo.id).pic);
        ui_AwardNumText.text = "+ " + itemInfo.count;

        //自动适配奖励的大小（位置已在prefab中设置）
        ZUITools.FixTextBoundsToItsContent(ui_AwardNumText, true, false, 0);
        // Width becomes the label's x offset plus its fitted width, so the cell ends where the
        // text ends, and height is kept; for example, offset 40 and text width 60 give 100.
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(ui_AwardNumText.GetComponent<RectTransform>().anchoredPosition.x + ui_AwardNumText.GetComponent<RectTransform>().sizeDelta.x, go.GetComponent<RectTransform>().sizeDelta.y);
    }
}
