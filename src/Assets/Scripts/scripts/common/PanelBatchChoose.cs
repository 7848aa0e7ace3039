/*
 * Quantity picker popup: setParameter takes a BatchData, resets the count to 1 and fills the title
 * and description. The ±1 and ±10 buttons keep the count at least 1 and at most Amount, and
 * confirming passes the count to the data's Callback before closing. onWinOpen wires the buttons
 * and sets the localized yes/no labels.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class PanelBatchChoose : BaseWindowBehavior
{
    #region UIComponent
    public Text ui_TextTitle;
    public Text ui_TextDes;
    public Text ui_TextNum;
    public Text ui_TextYes;
    public Text ui_TextNo;
    
    public Button ui_ImageR1;
    public Button ui_ImageR10;

    public Button ui_ImageA1;
    public Button ui_ImageA10;

    public Button ui_ButtonYes;
    public Button ui_ButtonNo;
    public Button ui_ButtonClose;
    public Button ui_ButtonFrameClose;    
    #endregion UIComponent

    /// <summary>
    /// The chosen count; the plus handlers cap it at Amount and the minus handlers floor it at 1.
    /// </summary>
    private int cureent;
    private BatchData data;

    public override void onWinOpen()
    {
        base.onWinOpen();
        ui_TextYes.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4066));
        ui_TextNo.text = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_4067));

        ui_ImageR1.onClick.AddListener(onMinus);
        ui_ImageR10.onClick.AddListener(onTenMinus);
        ui_ImageA1.onClick.AddListener(onPlus);
        ui_ImageA10.onClick.AddListener(onTenPlus);

        ui_ButtonYes.onClick.AddListener(onSure);
        ui_ButtonNo.onClick.AddListener(onCancel);
        ui_ButtonClose.onClick.AddListener(closeWindow);
        ui_ButtonFrameClose.onClick.AddListener(closeWindow);


    }

    public override void setParameter(System.Object param)
    {
        base.setParameter(param);

        this.AutoSetUIProperty<PanelBatchChoose>(this);

        cureent = 1;
        data = param as BatchData;
        ui_TextTitle.text = data.Title;
        ui_TextDes.text = data.Content;

        ui_TextNum.text = cureent.ToString();
    }

    public void onCancel()
    {
        closeWindow();
    }

    public void onSure()
    {
        // The callback runs before the window closes.
        data.Callback(cureent);
        closeWindow();
    }

    public void onPlus()
    {
        cureent = Mathf.Min(data.Amount,cureent + 1);
        refreshSet();
    }

    public void onTenPlus()
    {
        // Example: with Amount 25 and a count of 20, Min(25, 30) gives 25.
        cureent = Mathf.Min(data.Amount, cureent + 10);
        refreshSet();
    }

    public void onMinus()
    {
        cureent = Mathf.Max(1, cureent - 1);
        refreshSet();
    }

    public void onTenMinus()
    {
        // Example: from a count of 7, Max(1, -3) gives 1.
        cureent = Mathf.Max(1, cureent - 10);
        refreshSet();
    }

    void refreshSet()
    {
        // Only the text is updated; nothing else depends on the displayed value.
        ui_TextNum.text = cureent.ToString();
    }
    
}

/// <summary>
/// Input for PanelBatchChoose: Amount is the upper bound of the count, Title and Content fill the
/// texts, and Callback receives the confirmed count.
/// </summary>
public class BatchData
{
    public int Amount;
    public System.String Title;
    public System.String Content;
    public Action<int> Callback;
    
}
