/*
 * Plain data holder reached through CommonCtr.Model. The server list is read and replaced only
 * through getServerList and setServerList.
 */
using Message;
using System.Collections.Generic;

public class CommonModel
{
    public List<StarInfo> stars;//主界面的星球
    public bool IsPassd;

    private ServerList _mServerList;

    public CommonModel()
    {

    }

    public ServerList getServerList()
    {
        return _mServerList;
    }

    public void setServerList(ServerList list)
    {
        _mServerList = list;
    }
}
