/*
 * Caches the latest decoded message per message id and fans each one out to callbacks registered
 * for that id. Ids are stored as strings in both the cache and the callback table. waitCache and
 * removeCallBack manage callbacks. handleMsg decodes an RMessage with protobuf, caches it and then
 * invokes the id's delegate. getCache returns the last cached object cast to the requested class.
 */
using System.IO;
using System.Collections.Generic;
using ProtoBuf;

/// <summary>
/// 消息唯一接受器
/// </summary>
public class MessageCacheManager : SingletonTemplate<MessageCacheManager>
{
    /// <summary>
    /// 缓存消息 string代表消息id
    /// </summary>
    Map<string, object> caches = new Map<string, object>();
    /// <summary>
    /// 监听消息回调，相同消息只能有一个回调，string代表消息id
    /// </summary>
    private Dictionary<string, msgCallBack> callbacks = new Dictionary<string, msgCallBack>();

    /// <summary>
    /// Returns null both when nothing is cached for the id and when the cached object is not a T.
    /// </summary>
    public T getCache<T>(int messageId) where T : class
    {
        var t = caches.get(messageId.ToString());
        if (t == null)
        {
            return null;
        }
        return t as T;
    }

    public delegate void msgCallBack(object msg);
    /// <summary>
    /// 监听想要收到的消息，收到对应消息会调用remsg<T>处理消息
    /// </summary>
    /// <param name="messageId"></param>
    public void waitCache<T>(int messageId, msgCallBack callback = null)
    {
        // A null callback registers nothing. Later callbacks for an id already present are
        // combined into its delegate, so all of them run.
        if (callback == null)
        {
            return;
        }
        if (!callbacks.ContainsKey(messageId.ToString()))
        {
            callbacks.Add(messageId.ToString(), callback);
        }
        else
        {
            callbacks[messageId.ToString()] += callback;
        }
    }

    /// <summary>
    /// 根据消息id移除相应的回调
    /// </summary>
    /// <param name="messageId"></param>
    public void removeCallBack(int messageId, msgCallBack callback)
    {
        if (callbacks.ContainsKey(messageId.ToString()))
        {
            // Removing the last delegate leaves the key mapped to null, which is why handleMsg
            // checks cb for null.
            callbacks[messageId.ToString()] -= callback;
        }
    }

    /// <summary>
    /// 处理消息，如果有对应的回调，会进行解析处理
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="msg"></param>
    private void handleMsg<T>(RMessage msg)
    {
        //先缓存消息
        MemoryStream stream = new MemoryStream(msg.Content);
        var t = Serializer.Deserialize<T>(stream);
        // The decoded message is cached before callbacks run, so a callback calling getCache for
        // this id sees the new value.
        caches.add(msg.MsgId.ToString(), t);
        msgCallBack cb;
        if (callbacks.TryGetValue(msg.MsgId.ToString(), out cb) && cb != null)
        {
            cb(t);
        }
    }
}
