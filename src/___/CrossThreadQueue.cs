/*
 * A single static queue is shared by every instance and guarded by locking the queue itself, so
 * post may run on any thread. Update releases the lock before running each action, so an action
 * can post without deadlock, and anything posted during the drain runs in the same frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CrossThreadQueue
{
    /// <summary>
    /// 服务器消息的回调
    /// </summary>
    public delegate void ServerReplyHandler(RMessage msg);

    /// <summary>
    /// 把网络线程上发生的事 (收到的消息, 连上/断开) 交给主线程: 网络线程 post, 本组件的 Update 按到达顺序执行
    /// </summary>
    public class CrossThreadQueue : MonoBehaviour
    {
        private static readonly Queue<Action> queue = new Queue<Action>();

        public static void post(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
            }
        }

        private void Update()
        {
            while (true)
            {
                Action action;
                lock (queue)
                {
                    if (queue.Count == 0)
                    {
                        return;
                    }
                    action = queue.Dequeue();
                }
                // An exception thrown here ends this frame's drain; the remaining actions stay
                // queued until the next Update.
                action();
            }
        }
    }
}
