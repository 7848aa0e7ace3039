/*
 * Lays out text mixed with emoji tags of the form [em=BQ<digits>] as separate Text and Image
 * objects, wrapped at MaxWidth. Setting Content parses the string into lines of cells with
 * getDatas. display then clones TxtTemplate or ImgTemplate for each cell and places it, and the
 * RectTransform is resized to getSize. Regex.Split yields the text between tags and Regex.Matches
 * yields the tags themselves, so both parsers read one text segment, then one tag, in turn.
 * getSize(string) measures a string the same way without building any cells.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ZuiEmoji : MonoBehaviour
{
    const string mPattern = @"\[em=BQ\d+\]";

    public Text TxtTemplate;

    public Image ImgTemplate;

    public int MaxWidth;

    public string RichColor;

    private List<LineData> mDatas;

    /// <summary>
    /// Objects created by the last display, destroyed on the next one.
    /// </summary>
    private List<GameObject> mObjs;

    [SerializeField, SetProperty("Content")]
    private string mContent;

    public string Content
    {
        get
        {
            return mContent;
        }
        set
        {
            mContent = value;
            mDatas = getDatas();
            display();
            (transform as RectTransform).sizeDelta = getSize();
        }
    }

    public int LineSpace = 5;

    private void display()
    {
        if (mObjs != null)
        {
            foreach (var item in mObjs)
            {
                // Application.isEditor is also true in edit mode, where Destroy is not allowed, so
                // the editor uses DestroyImmediate.
                if (Application.isEditor)
                {
                    DestroyImmediate(item);
                }
                else
                {
                    Destroy(item);
                }
            }
        }
        else
        {
            mObjs = new List<GameObject>();
        }
        setAnchor();
        GameObject go = null;
        Vector2 linePos = Vector2.zero;
        foreach (var line in mDatas)
        {
            foreach (var cell in line.datas)
            {
                if (cell.isWord)
                {
                    go = Instantiate(TxtTemplate.gameObject);
                    if (!RichColor.isNullOrEmpty())
                    {
                        cell.content = cell.content.withColor(RichColor, true);
                    }
                    go.GetComponent<Text>().text = cell.content;
                }
                else
                {
                    go = Instantiate(ImgTemplate.gameObject);
                    var win = SingletonTemplate<WindowManager>.Singleton.getWindow(WinNames.MainCityMain);
                }
                go.transform.SetParent(transform, false);
                RectTransform rt = go.transform as RectTransform;
                rt.sizeDelta = new Vector2(cell.size.x, cell.size.y);
                // Templates are pinned to the top-left, so y runs downward from 0; subtracting
                // line height minus cell height puts each cell on the line's bottom edge: a 20
                // high cell on a 30 high line sits at y -10 from the line top.
                rt.anchoredPosition = linePos - Vector2.up * (line.size.y - cell.size.y);
                linePos.x += cell.size.x;
                go.SetActive(true);
                mObjs.Add(go);
            }
            linePos.x = 0;
            linePos.y -= line.size.y;
        }
    }

    /// <summary>
    /// A top-left anchor and pivot make anchoredPosition run from the parent's top-left corner to
    /// the cell's top-left corner.
    /// </summary>
    private void setAnchor()
    {
        TxtTemplate.rectTransform.anchorMin = Vector2.up;
        TxtTemplate.rectTransform.anchorMax = Vector2.up;
        TxtTemplate.rectTransform.pivot = Vector2.up;
        ImgTemplate.rectTransform.anchorMin = Vector2.up;
        ImgTemplate.rectTransform.anchorMax = Vector2.up;
        ImgTemplate.rectTransform.pivot = Vector2.up;
    }

    /// <summary>
    /// Height is the sum of the line heights and width is the widest line.
    /// </summary>
    public Vector2 getSize()
    {
        var size = Vector2.zero;
        foreach (var line in mDatas)
        {
            size.y += line.size.y;
            size.x = Mathf.Max(size.x, line.size.x);
        }
        return size;
    }

    /// <summary>
    /// Returns the size a string would need without creating anything; text between '&lt;' and
    /// '&gt;' takes no width.
    /// </summary>
    public Vector2 getSize(string content)
    {
        var mc = Regex.Matches(content, mPattern).GetEnumerator();
        var txt = Regex.Split(content, mPattern).GetEnumerator();
        var size = Vector2.zero;
        var lineSize = Vector2.zero;
        var cellSize = Vector2.zero;
        int state = 1; //1文本 2颜色1 3颜色2 4颜色3
        while (txt.MoveNext())
        {
            var word = txt.Current as string;
            // GetCharacterInfo only finds characters already in the font texture, so each segment
            // is requested first.
            TxtTemplate.font.RequestCharactersInTexture(word, TxtTemplate.fontSize, TxtTemplate.fontStyle);
            foreach (var ch in word)
            {
                if (state == 1 && ch == '<')
                {
                    state = 2;
                    continue;
                }
                else if (state == 2)
                {
                    if (ch == '>')
                    {
                        state = 1;
                    }
                    continue;
                }
                cellSize = new Vector2(getCharWidth(ch), getCharHeight());
                // A character that would pass MaxWidth starts a new line, and the width is then
                // recorded as MaxWidth.
                if (lineSize.x + cellSize.x > MaxWidth)
                {
                    size.x = MaxWidth;
                    size.y += lineSize.y;
                    lineSize = Vector2.zero;
                }
                // Line height is the tallest item on the line plus LineSpace, so a font size of 20
                // with LineSpace 5 gives 25.
                if (lineSize.y < cellSize.y + LineSpace)
                {
                    lineSize.y = cellSize.y + LineSpace;
                }
                lineSize.x += cellSize.x;
            }
            // Each text segment is followed by at most one tag, which takes the image template's
            // size.
            if (mc.MoveNext())
            {
                var imgSize = getImgSize();
                if (lineSize.x + imgSize.x > MaxWidth)
                {
                    size.x = MaxWidth;
                    size.y += lineSize.y;
                    lineSize = Vector2.zero;
                }
                if (lineSize.y < imgSize.y + LineSpace)
                {
                    lineSize.y = imgSize.y + LineSpace;
                }
                lineSize.x += imgSize.x;
            }
        }
        if (lineSize.x > 0)
        {
            size.x = Mathf.Max(lineSize.x, size.x);
            size.y += lineSize.y;
        }
        return size;
    }

    private float getCharWidth(char ch)
    {
        Font font = TxtTemplate.font;
        CharacterInfo info;
        font.GetCharacterInfo(ch, out info, TxtTemplate.fontSize, TxtTemplate.fontStyle);
        return info.width;
    }

    private float getCharHeight()
    {
        // Every character counts as fontSize tall.
        return TxtTemplate.fontSize;
    }

    private Vector2 getImgSize()
    {
        return ImgTemplate.rectTransform.sizeDelta;
    }

    /// <summary>
    /// Builds lines of cells: a text cell is a run of characters on one line with no tag inside it,
    /// and an emoji cell is one tag. The state machine turns markup like &lt;c=red&gt;hi&lt;/c&gt;
    /// into &lt;color=red&gt;hi&lt;/color&gt;: state 2 skips the name up to '=', 3 collects the
    /// code up to '&gt;', 4 is colored text and 5 skips the closing tag.
    /// </summary>
    private List<LineData> getDatas()
    {
        var mc = Regex.Matches(mContent, mPattern).GetEnumerator();
        var txt = Regex.Split(mContent, mPattern).GetEnumerator();
        var list = new List<LineData>();
        var lineData = new LineData();
        var curData = new CellData();
        int state = 1; //1文本 2颜色1 3颜色2 4颜色3
        string colorCode = string.Empty;
        while (txt.MoveNext())
        {
            var word = txt.Current as string;
            // Regex.Split gives empty strings where a tag is at the start, at the end or next to
            // another tag; in that case the pending cell's text is cleared.
            if (word.isNullOrEmpty())
            {
                curData.content = string.Empty;
            }
            TxtTemplate.font.RequestCharactersInTexture(word, TxtTemplate.fontSize, TxtTemplate.fontStyle);
            foreach (var ch in word)
            {
                switch (state)
                {
                    case 1:
                        {
                            if (ch == '<')
                            {
                                state = 2;
                                continue;
                            }
                        }
                        break;
                    case 2:
                        {
                            if (ch == '=')
                            {
                                state = 3;
                            }
                        }
                        continue;
                    case 3:
                        {
                            if (ch == '>')
                            {
                                state = 4;
                                curData.content += string.Format("<color={0}>", colorCode);
                            }
                            else
                            {
                                colorCode += ch;
                            }
                        }
                        continue;
                    case 4:
                        {
                            if (ch == '<')
                            {
                                state = 5;
                                curData.content += "</color>";
                                continue;
                            }
                        }
                        break;
                    case 5:
                        {
                            if (ch == '>')
                            {
                                colorCode = string.Empty;
                                state = 1;
                            }
                        }
                        continue;
                }
                var cellSize = new Vector2(getCharWidth(ch), getCharHeight());
                // A character that overflows closes the current cell and line, and it then starts
                // a new line and a new cell.
                if (lineData.size.x + cellSize.x > MaxWidth)
                {
                    lineData.datas.Add(curData);
                    list.Add(lineData);
                    // CellData is a class, so a closing tag appended after Add still lands in the
                    // stored cell; the new cell reopens the same color so the run stays colored
                    // across the wrap.
                    if (state == 4)
                    {
                        curData.content += "</color>";
                    }
                    curData = new CellData();
                    if (state == 4)
                    {
                        curData.content += string.Format("<color={0}>", colorCode);
                    }
                    lineData = new LineData();
                }
                if (lineData.size.y < cellSize.y + LineSpace)
                {
                    lineData.size.y = cellSize.y + LineSpace;
                }
                lineData.size.x += cellSize.x;
                curData.isWord = true;
                curData.content += ch;
                curData.size.x += cellSize.x;
                curData.size.y = cellSize.y;
            }
            // A segment's characters form one cell, closed before the tag that follows so text and
            // image stay separate.
            if (curData.size.x > 0)
            {
                lineData.datas.Add(curData);
                if (state == 4)
                {
                    curData.content += "</color>";
                }
                curData = new CellData();
            }
            if (mc.MoveNext())
            {
                var size = getImgSize();
                if (lineData.size.x + size.x > MaxWidth)
                {
                    if (curData.size != Vector2.zero)
                    {
                        lineData.datas.Add(curData);
                    }
                    list.Add(lineData);
                    curData = new CellData();
                    lineData = new LineData();
                }
                if (lineData.size.y < size.y + LineSpace)
                {
                    lineData.size.y = size.y + LineSpace;
                }
                lineData.size.x += size.x;
                curData.isWord = false;
                // Trimming the characters of "[em=" and "]" leaves the tag's id, e.g. BQ12 from
                // [em=BQ12].
                curData.content = (mc.Current as Match).Value.TrimStart("[em=".ToCharArray()).TrimEnd("]".ToCharArray());
                curData.size = size;
                lineData.datas.Add(curData);
                curData = new CellData();
                // Inside a colored run, text after the emoji reopens the color in the next cell.
                if (state == 4)
                {
                    curData.content += string.Format("<color={0}>", colorCode);
                }
            }
        }
        // The last line is kept only if it has width; its cells were already added above.
        if (lineData.size.x > 0)
        {
            list.Add(lineData);
        }
        return list;
    }

    /// <summary>
    /// size.x is the summed width of the cells and size.y the tallest cell plus LineSpace.
    /// </summary>
    private class LineData
    {
        public Vector2 size = Vector2.zero;
        public List<CellData> datas = new List<CellData>();
    }

    /// <summary>
    /// With isWord true, content holds rich text; with it false, content holds an emoji id and size
    /// holds the image template's size.
    /// </summary>
    private class CellData
    {
        public bool isWord = true;
        public string content = string.Empty;
        public Vector2 size = Vector2.zero;
    }
}
