/*
 * Base of the logic classes, holding only the NetMsgObserver given at construction. Subclasses
 * override the empty virtual RegistNetMessage, call base first, then add their handlers to that
 * observer.
 */
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 一个功能的消息处理逻辑：在RegistNetMessage中把它处理的服务器消息登记到NetObserver上
    /// </summary>
    public class BaseLogic
    {
        private NetMsgObserver m_NetObserver = null;

        public BaseLogic(NetMsgObserver netObserver)
        {
            m_NetObserver = netObserver;
        }

        public NetMsgObserver NetObserver
        {
            get { return m_NetObserver; }
        }

        /// <summary>
        /// 登记消息处理，子类先调用base再登记自己的消息
        /// </summary>
        public virtual void RegistNetMessage()
        {
        }
    }
}
