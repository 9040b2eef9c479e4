using System.Collections.Generic;

namespace LoveDance.Client.Network
{
    /// <summary>
    /// Holds one owner's processors, each under the message type it handles. While enabled it
    /// receives every message NetworkMgr hands out; a message reaches each processor registered
    /// for its type, in the order they were added.
    /// </summary>
    public class NetMsgObserver
    {
        public void AddNetMsgProcessor(GameMsgType msgType, NetMsgProcessor processor)
        {
            m_Processors.Add(new NetMsgProcessorPair(msgType, processor));
        }

        public void ClearNetMsgProcessor()
        {
            m_Processors.Clear();
        }

        public void Enable()
        {
            if (!s_EnabledObservers.Contains(this))
            {
                s_EnabledObservers.Add(this);
            }
        }

        public void Disable()
        {
            s_EnabledObservers.Remove(this);
        }

        /// <summary>
        /// Hands the message to the processors of every enabled observer. A processor may add or
        /// remove processors and enable or disable observers: those changes count from the next
        /// message on.
        /// </summary>
        public static void DispatchMsg(GameMsgBase msg)
        {
            GameMsgType msgType = msg.getMsgType();
            NetMsgObserver[] observers = s_EnabledObservers.ToArray();
            for (int i = 0; i < observers.Length; ++i)
            {
                NetMsgProcessorPair[] pairs = observers[i].m_Processors.ToArray();
                for (int j = 0; j < pairs.Length; ++j)
                {
                    if (pairs[j].getMsgType() == msgType && pairs[j].getProcessor() != null)
                    {
                        pairs[j].getProcessor()(msg);
                    }
                }
            }
        }

        private List<NetMsgProcessorPair> m_Processors = new List<NetMsgProcessorPair>();

        private static List<NetMsgObserver> s_EnabledObservers = new List<NetMsgObserver>();
    }
}
