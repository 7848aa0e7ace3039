/*
 * Splits a command line into a lowercase command name and its argument text, handles two commands
 * locally, and then sends both parts to the server as a ReqGM message.
 */
using UnityEngine;
using Message;
using Core;
using System;
using Renvoro;
public class GMService : BaseService<GMService>
{
    public bool QuickFuBen = false;
    CoolDownManager mCooldownManager = new CoolDownManager();

    public GMService()
    {

    }


    #region init
    public override void initService()
    {
    }
    #endregion

    public void reqGm(string content)
    {
        if (content.isNullOrEmpty())
            return;
        content = content.ToLower();
        string commamd = content.splitString(' ')[0];
        // The argument is everything after the command, trimmed. For example, "Jiedi 1" becomes
        // command "jiedi" with arg "1".
        string arg = content.Substring(content.IndexOf(commamd) + commamd.Length).Trim();



        switch (commamd)
        {
            case "jiedi":
                SingletonEx<DataMgr>.instance.gmtoolData.OpenJiedi = arg == "1" ? true : false;
                break;
            case "sjjs":
                // When the cooldown check fails, the method returns and nothing is sent. Otherwise
                // the key is given a new cooldown of 1000 and the request goes out.
                if (!mCooldownManager.isCoolDown("SendGM_sjjs"))
                {
                    return;
                }
                else
                {
                    mCooldownManager.addCoolDown("SendGM_sjjs", 1000);
                }
                break;
        }
        ReqGM req = new ReqGM();
        req.commandType = commamd;
        req.parameters = arg;
        sendMessage(req);
    }

    void onPve(int type)
    {
        Logger.err("on real time pvp");
    }
}
