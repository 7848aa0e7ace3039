/*
 * Share-choice window with a close button and two share buttons. Each share button formats a
 * localized title with the current server name and character name, sets the WXSDKMgr scene to 0 or
 * 1, shares a link and closes the window.
 */
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ZyGames.Framework.Game.Lang;

#pragma warning disable 0162
public class PanelChooseShare : BaseWindow
{
    /// <summary>
    /// Points at the most recently constructed panel.
    /// </summary>
    public static PanelChooseShare mSingleton = null;

    private Button mBtnClose;
    private Button mBtnWeiXin;
    private Button mBtnFriend;

    public PanelChooseShare(string name) : base(name)
    {
        mSingleton = this;
    }

    protected override void onShow()
    {
        base.onShow();
    }

    protected override void cacheComponents()
    {
        // getChild must find each Content path under the window root, or GetComponent is called on
        // nothing.
        mBtnClose = getChild("Content/BtnClose").GetComponent<Button>();
        mBtnWeiXin = getChild("Content/BtnWeiXin").GetComponent<Button>();
        mBtnFriend = getChild("Content/BtnFriend").GetComponent<Button>();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mBtnClose = null;
        mBtnWeiXin = null;
        mBtnFriend = null;

    }

    protected override void addListeners()
    {
        base.addListeners();
        mBtnClose.onClick.AddListener(onClose);
        mBtnWeiXin.onClick.AddListener(OnWeiXinBtnClick);
        mBtnFriend.onClick.AddListener(OnFriendBtnClick);
    }

    private void OnWeiXinBtnClick()
    {
        // Convert.ToInt16 turns the StrFixedLanguage value into the short key getLanguageContent
        // takes. Placeholder 0 receives the server name and placeholder 1 the character name. The
        // scene is set before the share call.
        var title = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5571)), ServerList.CurrentServer.ServerName, SingletonTemplate<CharacterService>.Singleton.mName);
        var desc = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5572));
        var imgPath = string.Empty;
        var linkUrl = string.Empty;
        SingletonTemplate<WXSDKMgr>.Singleton.changeScene(0);
        SingletonTemplate<WXSDKMgr>.Singleton.ShareLinkContent(title, desc, imgPath, linkUrl);
        onClose();
    }

    private void OnFriendBtnClick()
    {
        // Same steps as OnWeiXinBtnClick except for title entry 5582 and scene 1; description
        // entry 5572 is shared by both.
        var title = string.Format(BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5582)), ServerList.CurrentServer.ServerName, SingletonTemplate<CharacterService>.Singleton.mName);
        var desc = BeanFactory.getLanguageContent(Convert.ToInt16(StrFixedLanguage.lang_5572));
        var imgPath = string.Empty;
        var linkUrl = string.Empty;
        SingletonTemplate<WXSDKMgr>.Singleton.changeScene(1);
        SingletonTemplate<WXSDKMgr>.Singleton.ShareLinkContent(title, desc, imgPath, linkUrl);
        onClose();
    }
}
