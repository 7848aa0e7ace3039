/*
 * Builds the help panel of the ranking screen from language texts. displayView empties the scroll
 * content, adds a title cloned from a template, then adds one or three sections depending on the
 * tab, and finally re-lays out the scroll view. Each section is a heading plus a grid of lines,
 * one per ';'-separated part of a language text, each formatted by TypeContentComp.
 */
using System;
using UnityEngine;

public class RankInfoComp : ComponentEx
{
    [UI_Widget("ZUIContentSizeFitter/ZUI_TitlePanel", false)]
    public Transform ui_TitlePanel;

    [UI_Widget("ZUIContentSizeFitter/ZUI_TypeTitlePanel", false)]
    public Transform ui_TypeTitlePanel;

    [UI_Widget("ZUIContentSizeFitter/ZUI_TypeContentPanel", false)]
    public Transform ui_TypeContentPanel;

    [UI_Widget("ZUIContentSizeFitter/ZUI_TypeContentPanel/ListCell_TypeContent", false)]
    public Transform ui_TypeContentCell;

    [UI_Widget("UIScrollView", false)]
    public UIScrollRectEx ui_InfoScrollView;

    [UI_Widget("UIScrollView/Panel/ZUIAutoContentSizeFitter", false)]
    public Transform ui_InfoContentPanel;

    public void DoStart(GameObject go)
    {
        base.AutoSetGoProperty(this, go, new object[0]);
    }

    public void displayView(int curIdx)
    {
        int num = 0;
        // num stays 0: DestroyImmediate removes the child at once, so childCount shrinks and the
        // loop ends when the content is empty.
        while (num < this.ui_InfoContentPanel.childCount)
        {
            UnityEngine.Object.DestroyImmediate(this.ui_InfoContentPanel.GetChild(num).gameObject);
        }
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.ui_TitlePanel.gameObject);
        gameObject.SetActive(true);
        gameObject.transform.SetParent(this.ui_InfoContentPanel);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        TitleComp titleComp = new TitleComp();
        // Tab 0 adds three sections whose heading and content ids step by 2: 14000002/14000003,
        // 14000004/14000005 and 14000006/14000007. Any other tab gets one section.
        if (curIdx == 0)
        {
            titleComp.DoStart(gameObject, 14000001);
            for (int i = 0; i < 3; i++)
            {
                int lanId = 14000002 + i * 2;
                int lanId2 = 14000003 + i * 2;
                this.addTypeSection(lanId, lanId2);
            }
        }
        else
        {
            titleComp.DoStart(gameObject, 14001001);
            this.addTypeSection(14001002, 14001003);
        }
        this.refreshView();
    }

    private void addTypeSection(int titleLanId, int contentLanId)
    {
        GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.ui_TypeTitlePanel.gameObject);
        gameObject2.SetActive(true);
        gameObject2.transform.SetParent(this.ui_InfoContentPanel);
        gameObject2.transform.localPosition = Vector3.zero;
        gameObject2.transform.localScale = Vector3.one;
        new TypeTitleComp().DoStart(gameObject2, titleLanId);
        GameObject gameObject3 = UnityEngine.Object.Instantiate<GameObject>(this.ui_TypeContentPanel.gameObject);
        gameObject3.SetActive(true);
        gameObject3.transform.SetParent(this.ui_InfoContentPanel);
        gameObject3.transform.localPosition = Vector3.zero;
        gameObject3.transform.localScale = Vector3.one;
        // Each ';'-separated part becomes one cell; "a;b;c" gives three cells.
        string[] array = StringExtension.split(BeanFactory.getLanguageContent(contentLanId), ';');
        for (int j = 0; j < array.Length; j++)
        {
            GameObject gameObject4 = UnityEngine.Object.Instantiate<GameObject>(this.ui_TypeContentCell.gameObject);
            gameObject4.SetActive(true);
            gameObject4.transform.SetParent(gameObject3.transform);
            gameObject4.transform.localPosition = Vector3.zero;
            gameObject4.transform.localScale = Vector3.one;
            new TypeContentComp().DoStart(gameObject4, array[j]);
        }
        // Runs only once all cells exist, grid before size fitter, so both work on the finished
        // set of cells.
        gameObject3.GetComponent<ZUIGridLayoutGroup>().SetLayoutAndClose();
        gameObject3.GetComponent<ZUIContentSizeFitter>().SetLayoutAndClose();
    }

    private void refreshView()
    {
        // The offset is read before the children are relisted and resized and restored afterwards,
        // so rebuilding keeps the scroll position.
        float offset = this.ui_InfoScrollView.GetOffset();
        this.ui_InfoScrollView.ReListChildern();
        this.ui_InfoScrollView.resizeContent();
        this.ui_InfoScrollView.Reposition(false, true);
        this.ui_InfoScrollView.GotoOffset(offset);
    }
}
