/*
 * Builds a message of type T with its parameterless constructor and lets the caller's fillMsg set
 * its fields. It then sends the message through NetworkMgr and only after that, if any reply types
 * were listed, asks MsgWaitMgr to wait for them.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Loading;


namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 消息发送打包管理器（目前服务器已经支持批量消息，协议注册后方便整个include进该文件调用）
    /// </summary>
    public class MsgSender
    {
        static public void SendMsg<T>(Callback<T> fillMsg, params GameMsgType[] waitMsg) where T : GameMsgBase, new()
        {
            T msg = new T();

            if (fillMsg != null)
            {
                fillMsg(msg);
            }

            NetworkMgr.SendMsg(msg);

            if (waitMsg != null && waitMsg.Length > 0)
            {
                MsgWaitMgr.StartWaiting(waitMsg);
            }
        }

        /// <summary>
        /// Same flow as the first overload, but timeOutCB is handed to MsgWaitMgr along with the
        /// awaited types.
        /// </summary>
        static public void SendMsg<T>(Callback<T> fillMsg, Callback timeOutCB, params GameMsgType[] waitMsg) where T : GameMsgBase, new()
        {
            T msg = new T();

            if (fillMsg != null)
            {
                fillMsg(msg);
            }

            NetworkMgr.SendMsg(msg);

            if (waitMsg != null && waitMsg.Length > 0)
            {
                MsgWaitMgr.StartWaiting(waitMsg, timeOutCB);
            }
        }

        /// <summary>
        /// Sends T with its constructor's field values, since this overload takes no fill callback.
        /// </summary>
        static public void SendMsg<T>(params GameMsgType[] waitMsg) where T : GameMsgBase, new()
        {
            T msg = new T();

            NetworkMgr.SendMsg(msg);

            if (waitMsg != null && waitMsg.Length > 0)
            {
                MsgWaitMgr.StartWaiting(waitMsg);
            }
        }
    }
}
