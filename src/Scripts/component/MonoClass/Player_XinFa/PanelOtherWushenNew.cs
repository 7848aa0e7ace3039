/*
 * Window for another player that binds its UI and collects seven transforms into PetItemsList in a
 * fixed order. It also sets two labels from language ids and reads the detail that
 * OtherPlayerCaller stored before opening the window. If that detail is missing, an error is
 * logged and setup stops.
 */
using System.Collections.Generic;
using Data;
using Message;
using UnityEngine;
using UnityEngine.UI;

public class PanelOtherWushenNew : BaseWindowBehavior
{
    public List<Transform> PetItemsList;

    public Text ui_ZhuchongText;
    public Text ui_FuchongText;

    public Transform ui_ImageChongwu1;
    public Transform ui_ImageChongwu2;
    public Transform ui_ImageChongwu3;
    public Transform ui_ImageChongwu4;
    public Transform ui_ImageChongwu5;
    public Transform ui_ImageChongwu6;
    public Transform ui_ImageChongwu7;

    long currentPlayerId;

    public override void onWinOpen()
    {
        base.onWinOpen();
    }

    public override void setParameter(object param)
    {
        base.setParameter(param);
        this.AutoSetUIProperty<PanelOtherWushenNew>(this);

        // A new list is built on every call, and the first through seventh transforms always take
        // indices 0 to 6.
        PetItemsList = new List<Transform>();
        PetItemsList.Add(ui_ImageChongwu1);
        PetItemsList.Add(ui_ImageChongwu2);
        PetItemsList.Add(ui_ImageChongwu3);
        PetItemsList.Add(ui_ImageChongwu4);
        PetItemsList.Add(ui_ImageChongwu5);
        PetItemsList.Add(ui_ImageChongwu6);
        PetItemsList.Add(ui_ImageChongwu7);

        ui_ZhuchongText.text = BeanFactory.getLanguageContent(30782);
        ui_FuchongText.text = BeanFactory.getLanguageContent(30784);

        // The parameter's text must parse as a long, as the player id passed by OtherPlayerCaller
        // does; other text throws a FormatException.
        currentPlayerId = long.Parse(param.ToString());
        OtherPlayerInfoDetail infoDetail = OtherPlayerCaller.playerDetail;
        if (infoDetail == null)
        {
            Logger.err("玩家详细信息获取失败.");
            return;
        }
    }
}
