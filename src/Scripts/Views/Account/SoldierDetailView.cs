/*
 * Fills the soldier detail screen from the bean chosen by SoldierDetailCtr. On load it binds its
 * widgets, registers itself with the controller, and sets the static titles and resource icons. It
 * then draws the soldier's name, picture, texts and resource numbers, or hides the middle panel
 * when no bean resolves. The back button pops the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierDetailView : UIView<SoldierDetailView>
{
    public Transform ui_SoldierDetailView;
    public Button ui_BackButton;

    public Transform ui_MidPanel;
    public Text ui_NameTxt;
    public Image ui_SoldierPic;
    public Text ui_DesTxt;
    public Text ui_TitleTxt1;
    public Text ui_ContentTxt1;
    public Text ui_TitleTxt2;
    public Text ui_ContentTxt2;
    public Text ui_TitleTxt3;
    public Text ui_TitleTxt4;
    public Image ui_ResIcon1;
    public Text ui_ResTxt1;
    public Image ui_ResIcon2;
    public Text ui_ResTxt2;
    public Image ui_ResIcon3;
    public Text ui_ResTxt3;
    public Image ui_ResIcon4;
    public Text ui_ResTxt4;
    public Image ui_UseResIcon;
    public Text ui_UseResTxt;


    protected override void OnLoadCompleted()
    {
        base.OnLoadCompleted();
        AutoSetGoProperty(this);
        // Registering here lets SoldierDetailCtr reach this view. displaydata below reads the
        // controller's model, so the cid must be set before the scene loads.
        SingletonEx<SoldierDetailCtr>.instance.view = this;
        
        
        RootObject.SetActive(true);
        // The canvas renders through the shared main UI camera owned by CommonCtr.
        ui_SoldierDetailView.gameObject.getComponent<Canvas>().worldCamera = SingletonEx<CommonCtr>.instance.view.ui_Camera_MainUI;
        ui_BackButton.onClick.AddListener(onCloseClick);

        ui_TitleTxt1.text = BeanFactory.getLanguageContent(20235);
        ui_TitleTxt2.text = BeanFactory.getLanguageContent(20236);
        ui_TitleTxt3.text = BeanFactory.getLanguageContent(20237);
        ui_TitleTxt4.text = BeanFactory.getLanguageContent(20238);

        // The icons use fixed icon ids and do not depend on the soldier. The per-hour cost icon
        // reuses id 4, the same id as the third resource row.
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon1, BeanFactory.getIconNameBeanById(1).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon2, BeanFactory.getIconNameBeanById(3).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon3, BeanFactory.getIconNameBeanById(4).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_ResIcon4, BeanFactory.getIconNameBeanById(6).pic);
        SingletonTemplate<Res>.Singleton.SetImageSprite(ui_UseResIcon, BeanFactory.getIconNameBeanById(4).pic);

        displaydata();
    }

    public void onCloseClick()
    {
        Singleton<SceneManagerEx>.instance.PopScene();
    }

    private void displaydata()
    {
        var bean = SingletonEx<SoldierDetailCtr>.instance.getBeanbyCid();
        // A null bean (an unset cid or no matching config) hides the whole middle panel rather
        // than showing empty fields.
        if (bean == null)
        {
            ui_MidPanel.gameObject.SetActive(false);
        }
        else
        {
            ui_MidPanel.gameObject.SetActive(true);

            ui_NameTxt.text = bean.name;
            SingletonTemplate<Res>.Singleton.SetImageSprite(ui_SoldierPic, bean.picture);
            ui_DesTxt.text = bean.desc;
            ui_ContentTxt1.text = bean.control;
            ui_ContentTxt2.text = bean.characteristics;

            // Appending "" turns each numeric resource value into its text, for example 120
            // becomes "120".
            ui_ResTxt1.text = bean.titanium + "";
            ui_ResTxt2.text = bean.H2 + "";
            ui_ResTxt3.text = bean.water + "";
            ui_ResTxt4.text = bean.cash + "";
            // The upkeep is shown per hour, so a waterCost of 5 displays as "5/h".
            ui_UseResTxt.text = bean.waterCost + "/h";

            
        }
    }

    
}
