/*
 * Provides the shared plumbing for singleton client services that talk to the game server. A
 * message class K is mapped to its numeric id by reflection, and that id is used to register or
 * remove reply handlers through MessageUtils and to wrap outgoing protobuf messages in SMessage.
 * The base initService subscribes clear to global events 101209 and 101210. Subclasses override
 * initService, clear and destoryService and call the protected helpers.
 */
using System;
using System.Reflection;
/// <summary>
/// 服务类,用于对服务器消息进行分发
/// </summary>
public class BaseService<T> : SingletonTemplate<T> where T : class, new()
{
    /// <summary>
    /// 初始化服务
    /// </summary>
    public virtual void initService()
    {
        // Each listener is removed before it is added, so running initService again does not
        // register clear a second time for the same event id.
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101209, clear);
        SingletonTemplate<GlobalED>.Singleton.ED.removeListener(101210, clear);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101209, clear);
        SingletonTemplate<GlobalED>.Singleton.ED.addListener(101210, clear);
    }
    /// <summary>
    /// 添加消息接收
    /// </summary>
    /// <typeparam name="K">消息类型</typeparam>
    /// <param name="handler">消息回调</param>
    protected void addMsgReceiver<K>(CrossThreadQueue.ServerReplyHandler handler)
    {
        int eMsgId = getMsgId<K>();
        MessageUtils.addNetworkListener(eMsgId, handler);
    }
    /// <summary>
    /// 移除消息接收
    /// </summary>
    /// <typeparam name="K">消息类型</typeparam>
    /// <param name="handler">消息回调</param>
    protected void removeMsgReceiver<K>(CrossThreadQueue.ServerReplyHandler handler)
    {
        int eMsgId = getMsgId<K>();
        MessageUtils.removeNetworkListener(eMsgId, handler);
    }
    /// <summary>
    /// Looks up the first member of K named MsgID, casts it to a Type (a nested type), and reads
    /// that type's static field eMsgID as an int. If K has no such member, reading element 0 of the
    /// empty member array throws.
    /// </summary>
    private int getMsgId<K>()
    {
        return (int)((Type)typeof(K).GetMember("MsgID").GetValue(0)).GetField("eMsgID").GetValue(null);
    }


    /// <summary>
    /// 发送消息
    /// </summary>
    /// <typeparam name="K"></typeparam>
    /// <param name="msg"></param>
    protected void sendMessage<K>(K msg) where K : global::ProtoBuf.IExtensible
    {
        SMessage sMsg = new SMessage(getMsgId<K>(), msg);
        MessageUtils.sendToServer(sMsg);
    }

    /// <summary>
    /// 销毁服务
    /// </summary>
    public virtual void destoryService()
    {

    }

    /// <summary>
    /// 每次进入游戏,清空服务器数据,目前由服务器自动下发
    /// </summary>
    public virtual void clear(BaseEvent evt)
    {
    }
}
