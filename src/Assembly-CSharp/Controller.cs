/*
 * Base for singleton controllers that exchange protobuf messages with the server. The constructor
 * runs InitHashFuncs, Init and initService in that order, and initService subscribes clear to two
 * global event ids. The generic helpers use reflection to turn a message type into its numeric id,
 * then register or remove a network handler for that id, or wrap a message in an SMessage and send
 * it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

public abstract class Controller<T> : SingletonEx<T>, IDisposable where T : class, new()
{
    private List<string> callList;

    public Controller()
    {
        // These are virtual calls from the base constructor, so a subclass override runs before
        // the subclass constructor body.
        this.InitHashFuncs();
        this.Init();
        this.initService();
    }

    public virtual void Init()
    {
    }

    private void InitHashFuncs()
    {
    }

    public void Dispose()
    {
        foreach (string str in this.callList)
        {
        }
    }

    public virtual void initService()
    {
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(0x18b59, new Action<BaseEvent>(this.clear));
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(0x18b5a, new Action<BaseEvent>(this.clear));
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(0x18b59, new Action<BaseEvent>(this.clear));
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(0x18b5a, new Action<BaseEvent>(this.clear));
    }

    protected void addMsgReceiver<K>(CrossThreadQueue.ServerReplyHandler handler)
    {
        int msgId = this.getMsgId<K>();
        MessageUtils.addNetworkListener(msgId, handler);
    }

    private int getMsgId<K>()
    {
        // Takes the first member named MsgID on K as a nested type and reads its static eMsgID
        // field. If K has no such member, indexing the empty array throws.
        return (int) ((Type) typeof(K).GetMember("MsgID").GetValue(0)).GetField("eMsgID").GetValue(null);
    }

    protected void removeMsgReceiver<K>(CrossThreadQueue.ServerReplyHandler handler)
    {
        int msgId = this.getMsgId<K>();
        MessageUtils.removeNetworkListener(msgId, handler);
    }

    protected void sendMessage<K>(K msg) where K: IExtensible
    {
        SMessage smessage = new SMessage(this.getMsgId<K>(), msg);
        MessageUtils.sendToServer(smessage);
    }

    public virtual void destoryService()
    {
    }

    public virtual void clear(BaseEvent evt)
    {
    }
}
