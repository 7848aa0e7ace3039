/*
 * Caches details of other players from server messages and answers lookups by role id.
 * otherPlayers mirrors the current same-map list and is rebuilt from each ResSameMapPlayerInfo by
 * a mark-and-sweep. savePlayers holds players requested with save=true: each starts as a null
 * placeholder and is filled when the matching ResOtherPlayerInfo arrives. All detail requests
 * share one callback slot; each request or setter replaces it, and the next detail response calls
 * and clears it before broadcasting the detail as an event. Lookups check otherPlayers first and
 * fall back to savePlayers.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
using System.Linq;
using System;
using System.Runtime.CompilerServices;
using Core;
using DataTable;
using Renvoro;

public class EnvironmentService : BaseService<EnvironmentService>
{
    /// <summary>
    /// A single pending callback: a second request made before the reply overwrites the first, so
    /// only the latest caller is answered.
    /// </summary>
    private System.Action<OtherPlayerInfoDetail> callback;

    private Dictionary<long, OtherPlayer> otherPlayers = new Dictionary<long, OtherPlayer>();
    private Dictionary<long, OtherPlayerInfoDetail> savePlayers = new Dictionary<long, OtherPlayerInfoDetail>();

    private class OtherPlayer
    {
        public OtherPlayerInfoDetail infoDetail;
        /// <summary>
        /// Mark used by resSameMapPlayerInfo. It is set false when the player appears in an update,
        /// set true by the sweep, and the entry is removed if it is still true at the next sweep.
        /// </summary>
        public bool isOffline;
        public OtherPlayer(OtherPlayerInfoDetail detail, bool isOffline)
        {
            infoDetail = detail;
            this.isOffline = isOffline;
        }
    }

    public EnvironmentService()
    {
    }


    #region init
    public override void initService() {
        base.initService();
        // Init empties only the same-map cache; savePlayers is kept, and only clear empties it.
        otherPlayers.Clear();

        removeMsgReceiver<ResSameMapPlayerInfo>(resSameMapPlayerInfo);
        removeMsgReceiver<ResOtherPlayerInfo>(resOtherPlayerInfoDetail);
        removeMsgReceiver<ResOtherPlayerGuild>(resOtherPlayerGuild);


        addMsgReceiver<ResOtherPlayerGuild>(resOtherPlayerGuild);
        addMsgReceiver<ResSameMapPlayerInfo>(resSameMapPlayerInfo);
        addMsgReceiver<ResOtherPlayerInfo>(resOtherPlayerInfoDetail);
    }

    void resOtherPlayerGuild(RMessage msg)
    {
        ResOtherPlayerGuild res = msg.deserialize<ResOtherPlayerGuild>();

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)MessageId.OTHER_PLAYER_GUILD_SUCCESS, res);
    }

    public void reqOtherPlayerGuild(long roleId)
    {
        ReqOtherPlayerGuild req = new ReqOtherPlayerGuild();
        req.roleId = roleId;
        sendMessage(req);
    }

    #endregion

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        clearOtherPlayer(true);
    }

    void resSameMapPlayerInfo(RMessage rMsg)
    {
        ResSameMapPlayerInfo res = rMsg.deserialize<ResSameMapPlayerInfo>();

        int count = res.infoDetail.Count;

        // Lower device tiers process only the first entries of the list: at most 7 on MIDDLE and 2
        // on LOW. Other tiers process every entry.
        if (DeviceProfiler.CurrDeviceLevel == DeviceProfiler.DeviceLevel.MIDDLE)
            count = Mathf.Min(7, res.infoDetail.Count);
        else if (DeviceProfiler.CurrDeviceLevel == DeviceProfiler.DeviceLevel.LOW)
            count = Mathf.Min(2, res.infoDetail.Count);  

        for (int i = 0; i < count; i++)
        {
            var info = res.infoDetail[i];
            if (!otherPlayers.ContainsKey(info.infoBrief.roleId))
            {
                OtherPlayer other = new OtherPlayer(info, false);
                otherPlayers.Add(info.infoBrief.roleId, other);

                createSinglePlayer(other);
            }
            else
            {
                otherPlayers[info.infoBrief.roleId].infoDetail = info;
                otherPlayers[info.infoBrief.roleId].isOffline = false;
            }
        }

        // Entries seen in this update were set false and are now marked true; entries still true
        // were absent and are dropped. For example, a player present in one update and missing
        // from the next is removed by the second sweep. On LOW devices, players beyond the cap
        // count as absent.
        for (int i = otherPlayers.Count - 1; i >= 0; i--)
        {
            var item = otherPlayers.ElementAt(i);
            if (item.Value.isOffline)
                otherPlayers.Remove(item.Key);
            else
                item.Value.isOffline = true;
        }
    }

    #region logic

    public void removePlayerById(long playerId)
    {
        if (otherPlayers.ContainsKey(playerId))
        {
            otherPlayers.Remove(playerId);
        }
        if (savePlayers.ContainsKey(playerId))
        {
            savePlayers.Remove(playerId);
        }
    }

    /// <summary>
    /// By default only the same-map cache is emptied; passing true also drops saved players, as
    /// clear does.
    /// </summary>
    public void clearOtherPlayer(bool alsoSaveList = false)
    {
        otherPlayers.Clear();
        if (alsoSaveList)
        {
            savePlayers.Clear();
        }
    }
    public void reqOtherPlayerDetail(long playerId, System.Action<OtherPlayerInfoDetail> callback = null, bool fromCache = true, bool save = false)
    {
        // The null placeholder marks the id, so the next detail response for it is stored.
        if (save && !savePlayers.ContainsKey(playerId))
        {
            savePlayers.Add(playerId, null);
        }

        // A cached same-map player answers the callback at once and no request is sent. When the
        // player is not found, or fromCache is false, a request is sent and the callback waits for
        // the reply.
        if (fromCache)
        {
            foreach (var p in otherPlayers.Values)
            {
                if (p.infoDetail.infoBrief.roleId == playerId)
                {
                    if (null != callback)
                    {
                        callback(p.infoDetail);
                        callback = null;
                    }
                    return;
                }
            }

            foreach (var p in otherPlayers.Values)
            {
                if (p.infoDetail.infoBrief.roleId == playerId)
                {
                    if (null != callback)
                    {
                        callback(p.infoDetail);
                        callback = null;
                    }
                    return;
                }
            }
        }

        this.callback = callback;
        ReqCheckOtherPlayer req = new ReqCheckOtherPlayer();
        req.otherPlayerId = playerId;
        sendMessage(req);
    }

    public void reqOtherRoborDetail(long id, int level, string name, int profession, System.Action<OtherPlayerInfoDetail> callback = null)
    {
        // Replaces any pending callback; resOtherPlayerInfoDetail calls it the next time it runs.
        this.callback = callback;

        ReqCheckOtherRobot req = new ReqCheckOtherRobot();
        req.robotId = id;
        req.level = level;
        req.name = name;
        req.profession = profession;
        sendMessage(req);
    }

    public OtherPlayerInfoBrief getOtherPlayerBrief(long playerId)
    {
        if (otherPlayers.ContainsKey(playerId))
        {
            return otherPlayers[playerId].infoDetail.infoBrief;
        }
        else if (savePlayers.ContainsKey(playerId) && savePlayers[playerId] != null)
        {
            return savePlayers[playerId].infoBrief;
        }
        return null; 
    }

    public OtherPlayerInfoDetail getOtherPlayerDetail(long playerId)
    {
        if (otherPlayers.ContainsKey(playerId))
        {
            return otherPlayers[playerId].infoDetail;
        }
        else if (savePlayers.ContainsKey(playerId))
        {
            return savePlayers[playerId];
        }
        return null;
    }

    #endregion

    /// <summary>
    /// 公会战二次确认框查询用户
    /// </summary>
    public void setGuildFightOtherPlayerDetailCallback(System.Action<OtherPlayerInfoDetail> callback)
    {
        // Installs the callback without sending a request, so the next ResOtherPlayerInfo response
        // is delivered to it.
        this.callback = callback;
    }

    void resOtherPlayerInfoDetail(RMessage msg)
    {
        ResOtherPlayerInfo res = msg.deserialize<ResOtherPlayerInfo>();
        long playerId = res.detail.infoBrief.roleId;
        // The detail is stored only for ids registered as saved; other responses go only to the
        // callback and the event.
        if (savePlayers.ContainsKey(playerId))
        {
            savePlayers[playerId] = res.detail;
        }
        if (null != callback)
        {
            callback(res.detail);
            callback = null;
        }

        SingletonTemplate<GlobalED>.Singleton.ED.dispatchEvent((int)MessageId.OTHER_PLAYER_INFO_UPDATED, res.detail);
    }

    public int getFameId(long playerId)
    {
        if (otherPlayers.ContainsKey(playerId))
        {
            // Returns infoBrief.nickname using the same cache order, or -1 when the id is unknown
            // or has only a placeholder.
            return otherPlayers[playerId].infoDetail.infoBrief.nickname;
        }
        else if (savePlayers.ContainsKey(playerId) && savePlayers[playerId] != null)
        {
            return savePlayers[playerId].infoBrief.nickname;
        }
        return -1;
    }


    void createSinglePlayer(OtherPlayer other)
    {
        if (SingletonBehaviour<Main>.Singleton.CurrentState == Main.EnumGameState.Main)
        {

        }
    }

    public void createOtherPlayer()
    {

    }

    public int[] getFashionEquiped(long p)
    {
        if (getOtherPlayerDetail(p) != null)
        {
            // Returns the itemId of each entry in fashions, in list order, or null when no detail
            // is known, including the placeholder case.
            int[] result = new int[getOtherPlayerDetail(p).fashions.Count];
            for (int i = 0; i < getOtherPlayerDetail(p).fashions.Count; i++)
            {
                result[i] = getOtherPlayerDetail(p).fashions[i].itemId;
            }
            return result;
        }
        return null;
    }

    public static int getOtherFashionPosIndex(int pos)
    {
        // Maps -1 to 0 and -2 to 1; any other value gives -1.
        if(pos == -1)
            return 0;
        else if(pos == -2)
            return 1;
        return -1;
    }

    public OtherPlayerInfoBrief getPlayerInfoBrief(long id) {

        OtherPlayerInfoDetail re = getOtherPlayerDetail(id);
        if (re != null) {
            return re.infoBrief;
        }
        return null;
    }

}
