/*
 * Describes one popup: title, content, button labels, type, yes and no callbacks and an optional
 * Graphic view. Show places that view under the shared default popup area, PutBack deactivates it,
 * BringFront reactivates it, and Hide destroys it.
 */
using System;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

internal class PopupItem
{
    public string Title = "Title";
    public string Content = "This is default content";
    public string StrBtnYes;
    public string StrBtnNo;

    public PopupType mType;
    public PopupCallBack callbackYes;
    public PopupCallBack callbackNo;
    public Graphic View;

    public PopupItem(string title, string content, PopupType type)
    {
        Title = title;
        Content = content;
        mType = type;
    }

    public PopupItem(PopupType type)
    {
        mType = type;
    }

    public void SetCallBack(PopupCallBack onYes, PopupCallBack onNo)
    {
        callbackNo = onNo;
        callbackYes = onYes;
    }

    public void Show()
    {
        if (View != null)
        {
            View.gameObject.SetActive(true);
            // Custom popups are parented to the Image on ui_DefaultPopup's GameObject. Others go
            // straight under ui_DefaultPopup and move to sibling index 0, which is drawn first.
            if (mType == PopupType.Custom)
            {
                View.transform.parent = SingletonEx<CommonCtr>.instance.view.ui_DefaultPopup.gameObject.getComponent<Image>().transform;
            }
            else
            {
                View.transform.parent = SingletonEx<CommonCtr>.instance.view.ui_DefaultPopup;
                View.transform.SetSiblingIndex(0);//先弄隐藏的
            }
            // Assigning parent keeps the world position, so the local position is reset afterwards
            // to put the view at the parent's origin.
            View.transform.localPosition=new Vector3();
        }
    }

    public void PutBack()
    {
        if (View != null)
        {
            View.gameObject.SetActive(false);  
        }
    }

    public void BringFront()
    {
        if (View != null)
        {
            View.gameObject.SetActive(true);  
        }

        // The view's ShowPopup is called even when there is no Graphic view.
        SingletonEx<CommonCtr>.instance.view.ShowPopup(this);
    }  

    public void Hide()
    {
        if (View != null)
        {
            UnityEngine.Object.Destroy(View.gameObject);  
            // Clearing View makes later Show, PutBack and Hide calls do nothing.
            View = null;
        }
    }
}
