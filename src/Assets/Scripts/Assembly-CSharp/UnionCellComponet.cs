/*
 * Fills one row of a union list from a UnionItemInfo, including its distance from the player's
 * main city, and wires the join button to JoinUnionCtr.reqApplyIntoUnion. DoStart must run first,
 * because it binds the fields and stores the item that applyUnionWithID reads.
 */
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UnionCellComponet : ComponentEx
{
    public Text ui_UnionName;
    public Text ui_UnionLvel;
    public Text ui_UnionMember;
    public Text ui_StarName;
    public Image ui_DistanceBg;
    public Text ui_Distance;
    public Button ui_JoinBtn;
    public Text ui_JoinBtnTxt;
    private UnionItemInfo info;

    public void DoStart(GameObject go, UnionItemInfo data)
    {
        base.AutoSetGoProperty<UnionCellComponet>(this, go, new object[0]);
        this.info = data;
        this.ui_UnionName.text = data.unionName;
        this.ui_UnionLvel.text = data.level + string.Empty;
        // Members show as value/limit, so 12 of 30 gives "12/30".
        this.ui_UnionMember.text = data.member.value + "/" + data.member.limit;
        t_starDesBean starDesBean = BeanFactory.getStarDesBean(data.starId);
        // With no star description bean, the star label keeps whatever text it already had.
        if (starDesBean != null)
        {
            this.ui_StarName.text = starDesBean.name;
        }
        City mainCity = SingletonEx<DataMgr>.instance.getMainCity();
        // Both points are cast to float Vector2s. setDesWithDistance receives the star ids and
        // coordinates of the union and of the main city.
        Vector2 a = new Vector2((float) data.point.x, (float) data.point.y);
        Vector2 b = new Vector2((float) mainCity.coord.x, (float) mainCity.coord.y);
        ToolsEx.setDesWithDistance(this.ui_DistanceBg, this.ui_Distance, data.starId, a, mainCity.starId, b);
        // A union already applied to gets a greyed, disabled button with a different label. The
        // click listener is still attached below.
        if (data.isApplied)
        {
            Image image = GameObjectExtension.getOrAddComponent<Image>(this.ui_JoinBtn.gameObject);
            ToolsExEVDATO.ImageGreyToggle(image, true);
            this.ui_JoinBtn.enabled = false;
            this.ui_JoinBtnTxt.text = BeanFactory.getLanguageContent(0x4f3c);
        }
        this.ui_JoinBtn.onClick.AddListener(new UnityAction(this.applyUnionWithID));
    }

    private void applyUnionWithID()
    {
        // Users already in a union get a popup and nothing is sent. Otherwise the application goes
        // out with an empty message string.
        if (SingletonEx<DataMgr>.instance.user.myUnion.unionId > 0L)
        {
            SingletonEx<CommonCtr>.instance.ShowThirdView<string>(BeanFactory.getLanguageContent(0x4e21), BeanFactory.getLanguageContent(0x4e33), PopupType.SingleBtn, null, null, null, null, null);
        }
        else if (this.info != null)
        {
            SingletonEx<JoinUnionCtr>.instance.reqApplyIntoUnion(this.info.unionId, string.Empty);
        }
    }
}
