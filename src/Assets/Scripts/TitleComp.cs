/*
 * Sets a title text, fits the text's height to its content, and gives the root that height while
 * keeping the root's width, so the title takes as much room as its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleComp : ComponentEx
{
    [UI_Widget("Text_Content", false)]
    public Text ui_TitleDesText;

    public void DoStart(GameObject go, int lanId)
    {
        base.AutoSetGoProperty(this, go, new object[0]);
        this.ui_TitleDesText.text = BeanFactory.getLanguageContent(lanId);
        ZUITools.FixTextBoundsToItsContent(this.ui_TitleDesText, false, true, 0f);
        Vector2 sizeDelta = this.ui_TitleDesText.gameObject.GetComponent<RectTransform>().sizeDelta;
        go.GetComponent<RectTransform>().sizeDelta = new Vector2(go.GetComponent<RectTransform>().sizeDelta.x, sizeDelta.y);
    }
}
