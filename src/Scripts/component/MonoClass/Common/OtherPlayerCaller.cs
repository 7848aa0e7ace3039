/*
 * Opens the other-player detail window. It first stores the detail in the static playerDetail,
 * which the opened window then reads. The id overload and the robot overload with an id, level,
 * name and profession both show a connecting indicator and request the detail from
 * EnvironmentService. OnPlayerInfoBack hides the indicator and opens the window. The overloads
 * that take a detail open the window at once.
 */
using Data;
using Message;
using UnityEngine;

public class OtherPlayerCaller
{
    /// <summary>
    /// Shared between the request and its callback: it is set before the request so the callback
    /// opens the window for that id.
    /// </summary>
    private static long playerId;
    public static OtherPlayerInfoDetail playerDetail { get; private set; }

    public static void ShowOtherPlayerDetail(long OtherPlayerId)
    {
        playerId = OtherPlayerId;
        ConnectingService.show(true, true);
        EnvironmentService.Singleton.reqOtherPlayerDetail(playerId, OnPlayerInfoBack, true);
    }

    public static void ShowOtherPlayerDetail(OtherPlayerInfoDetail detail, long roleId)
    {
        playerDetail = detail;
        playerId = roleId;
        WindowManager.Singleton.open("MainCityOtherPlayerMain", playerId);
    }

    public static void ShowOtherRobotDetail(long robotId, int level, string name, int profession)
    {
        ConnectingService.show(true, true);
        SingletonTemplate<EnvironmentService>.Singleton.reqOtherRoborDetail(robotId, level, name, profession, OnPlayerInfoBack);
    }

    public static void ShowOtherRobotDetail(AIData aiPlayer)
    {
        return;
    }

    private static void OnPlayerInfoBack(OtherPlayerInfoDetail detail)
    {
        ConnectingService.hide();
        // A one-argument call resolves to the overload whose guildName defaults to null, so no
        // guild event is sent from this path.
        ShowOtherPlayerDetail(detail);
    }

    public static void ShowOtherPlayerDetail(OtherPlayerInfoDetail detail, string guildName = null)
    {
        playerDetail = detail;
        WindowManager.Singleton.open("MainCityOtherPlayerMain", playerId);
        // The guild event 101224 is sent only after the window is opened, carrying the roleId from
        // detail.infoBrief and the given guild name.
        if (!string.IsNullOrEmpty(guildName))
        {
            ResOtherPlayerGuild r = new ResOtherPlayerGuild();
            r.roleId = detail.infoBrief.roleId;
            r.guildName = guildName;
            GlobalED.Singleton.ED.dispatchEvent(101224, r);
        }
    }
}
