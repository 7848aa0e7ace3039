/*
 * Binds a section heading's text widget and fills it with the language text for the given id.
 */
using UnityEngine;

public class TypeTitleComp : ComponentEx
{
    [UI_Widget("Text_Quality", false)]
    public UnityEngine.UI.Text ui_TypeText;

    public void DoStart(GameObject go, int lanId)
    {
        base.AutoSetGoProperty(this, go, new object[0]);
        this.ui_TypeText.text = BeanFactory.getLanguageContent(lanId);
    }
}
