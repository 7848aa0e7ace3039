/*
 * A category button that can be toggled. DoStart binds the fields and the Button and starts
 * unchecked, and updateData writes the category name with a gray count after it. A click on an
 * unchecked cell asks HeroCardInterfaceCtr to show that category's skills and then calls
 * onSelectHandle, which the owner uses to mark the selection; clicks on the checked cell do
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Message;
using Data;

/// <summary>
/// 技能类型cell
/// </summary>
public class SkillCategoryCell : ComponentEx
{
    
    public UnityAction<SkillCategoryCell> onSelectHandle;                    //回调
    public Button categoryButton;
    public Text ui_Text;
    public int categoryType;
    public Image ui_selectedImage;

    private bool isCheck;
        /// <summary>
        /// Setting the flag also shows or hides the selected highlight, so the picture and the
        /// state stay in step.
        /// </summary>
        public bool IsCheck
    {
        get { return isCheck; }
        set {
            isCheck = value;
            ui_selectedImage.gameObject.SetActive(isCheck);
        }
    }

    public void  DoStart(GameObject go)
    {
        this.AutoSetGoProperty(this, go);
        gameObject.SetActive(true);
        categoryButton = go.getComponent<Button>();                   // 获得button_component
        IsCheck = false;
        addListeners();
    }

    public void updateData(int type,int count)
    {
        gameObject.SetActive(true);
        categoryType = type;
        string category = string.Empty;
        // A negative count hides the number, e.g. count -1 shows only the name, while count 3 adds
        // a gray "3 ".
        if(count>=0)
        {
            category = count.ToString();
        }
        string grayStr = System.String.Format("#{0}", ColorUtility.ToHtmlStringRGBA(ColorEx.grayNormal));
        ui_Text.text = getCategoryName(type)+  string.Format("<color=" + grayStr + ">" + category + " </color>");
    }

    #region
    private void addListeners()
    {
        removeListeners();
        categoryButton.onClick.AddListener(onClick);
    }

    private void removeListeners()
    {
        // Removes only onClick, so addListeners can run again without adding a duplicate while
        // other listeners stay.
        categoryButton.onClick.RemoveListener(onClick);
    }
    #endregion
    public string getCategoryName(int type)
    {
        return ToolsEx.getSkillCategoryName(type);
    }
   
    /// <summary>
    /// 点击某个cell 更改当前显示的白色技能，蓝色技能等信息，同时执行回调函数
    /// </summary>
    public void onClick()
    {
        if (!IsCheck)
        {
            SingletonEx<HeroCardInterfaceCtr>.instance.showSkillView(categoryType);
            if (onSelectHandle != null)
                onSelectHandle(this);
        }
    }
    public void destorySelf()
    {
        reset();
        GameObject.DestroyImmediate(this.gameObject);
    }
    public void reset()
    {
        onSelectHandle = null;
    }
}
