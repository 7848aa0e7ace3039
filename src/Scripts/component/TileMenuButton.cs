/*
 * Wraps a tile-menu button. origin_Start finds the Button on the same object, takes its label from
 * the "Text" child and its icon from the "IconImage" child, falling back to the Button's own
 * image. setBtnId stores the id and, through setBtnview, looks up the battle button config to set
 * the label text and sprite. If origin_Start has not run yet, BtnText and BtnIcon are null, so the
 * view update skips them.
 */
using UnityEngine;
using UnityEngine.UI;
using Data.Beans;
using NewResourceSolution;

public class TileMenuButton : ComponentEx
{
    private Button btn;

    public int btnId;

    public string btnStr;

    public t_battleButtonBean btnConfig;

    private Text btnText;

    private Image btnIcon;

    public Button Btn
    {
        get
        {
            return btn;
        }
    }

    public Text BtnText
    {
        get
        {
            return btnText;
        }
    }

    public Image BtnIcon
    {
        get
        {
            return btnIcon;
        }
    }

    public void DoStart(GameObject go)
    {
        AutoSetGoProperty(this, go);
    }

    public override void origin_Start(params object[] param)
    {
        base.origin_Start(param);
        btn = gameObject.GetComponent<Button>();
        Transform t = btn.transform.FindChild("Text");
        if (t != null)
        {
            btnText = t.GetComponent<Text>();
        }
        else
        {
            // Without a "Text" child, btnText stays null and setBtnview later leaves the label
            // unset.
            Debug.LogError("The button must have text as child");
        }

        Transform icon = btn.transform.FindChild("IconImage");
        if (icon != null)
        {
            btnIcon = icon.GetComponent<Image>();
        }
        else
        {
            // Without an "IconImage" child, the sprite is applied to the button's own background
            // image.
            btnIcon = btn.image;
        }
    }

    public void setBtnId(int id)
    {
        btnId = id;
        setBtnview(btnId);
    }

    public void setBtnview( int id)
    {
        btnConfig = BeanFactory.getTileMenuButton(id);
        if (btnConfig != null)
        {
            btnStr = btnConfig.name;
            if (BtnText != null)
            {
                BtnText.text = btnStr;
            }

            if (BtnIcon != null)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(BtnIcon, btnConfig.pic);
            }
        }
        else
        {
            // On a missing config, an error is logged and btnStr and the label keep their old
            // values, while btnConfig is now null.
            Debug.LogError("btnConfig != null && BtnText != null");
        }
    }
    
}
