/*
 * Fills one attachment cell. It binds its UI fields to the given object and shows the item count.
 * It then looks up the prop config for the name and icon, skipping each step whose lookup returns
 * null.
 */
using UnityEngine;
using UnityEngine.UI;
public class FujianCellComponet:ComponentEx
{
    public Image ui_FujianIcon;
    public Text ui_FujianName;
    public Text ui_FujianNum;
    public void DoStart(GameObject go,Message.PropItemInfo data)
    {
        this.AutoSetGoProperty(this, go);
        
        ui_FujianNum.text = data.num.ToString();
        Data.Beans.t_propBean propset = BeanFactory.getPropBean(data.id);
        if (propset != null)
        {
            ui_FujianName.text = propset.name;
            var iconbean = BeanFactory.getIconNameBeanById(propset.icon);
            if(iconbean != null)
            {
                SingletonTemplate<Res>.Singleton.SetImageSprite(ui_FujianIcon, iconbean.pic);
            }
        }
    }
}
