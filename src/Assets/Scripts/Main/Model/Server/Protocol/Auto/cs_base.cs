/// <summary>
/// Base request and reply envelopes shared by the protocol messages, each carrying cc and fn. Also
/// holds the server heartbeat and server-time push messages, and mail records whose specificData
/// nests creeps, PvP or scout payloads. Only fields are declared; none of these classes has
/// behaviour.
/// </summary>
public class cs_base
{
	public int cc;
	public string fn = string.Empty;
}

public class sc_base
{
	public int cc;
	public string fn = string.Empty;
}

//服务器端心跳
public class sc_BeatHeart : sc_base
{
	public int result;
	public long time;
}

/// <summary>
/// 通知服务器时间接口:主要是一些倒计时操作 
/// notifyServerTime
/// </summary>
public class notifyServerTime : sc_base
{
	public long time;
}

/* 邮件相关 */
public class Mail
{
    public string _id;
    public string receiverId;
    public string receiverName;
    public string senderId;
    public string senderName;
    public int type;
    public string title;
    public string content;
    public bool isRead;
    public long date;
    public SpecificData specificData;
    public Attachment[] attachment;
    public int __v;
}

public class SpecificData
{
    public Creeps creeps;
    public PVPMail pvpMail;
    public Scout scout;
}


public class PVPMail
{
    public string type;
    public int x;
    public int y;
    public bool iswin;
    public PlayerCombatInfo attack;
    public PlayerCombatInfo defender;
}
