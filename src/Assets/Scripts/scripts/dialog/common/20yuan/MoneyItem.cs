/*
 * Displays one currency row: init sets the icon sprite through Res from Tj and icon, then writes
 * the type and value strings into the title and value texts.
 */
using UnityEngine.UI;
using UnityEngine;

//金币条目
public class MoneyItem : BaseBehaviour
{
    #region UIComponent
    public Image ui_ImageMoneyIcon;

    public  Text ui_TextMoneyTitle;

    public  Text ui_TextMoneyValue;
    #endregion UIComponent
	
    public  void init(string type, string value, string icon,string Tj)
    {
        this.AutoSetUIProperty<MoneyItem>(this);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ImageMoneyIcon, Tj, icon, true);
        ui_TextMoneyTitle.text = type;
        ui_TextMoneyValue.text = value;

    }

}
