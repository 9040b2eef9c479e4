/*
 * Holds a message type together with the processor for it. Both values are set by the constructor
 * and can be replaced through their setters.
 */
namespace LoveDance.Client.Network
{
    public class NetMsgProcessorPair
    {
        public NetMsgProcessor getProcessor()
        {
            return m_processor;
        }

        public void setProcessor(NetMsgProcessor value)
        {
            m_processor = value;
        }

        public GameMsgType getMsgType()
        {
            return m_uMsgType;
        }

        public void setMsgType(GameMsgType value)
        {
            m_uMsgType = value;
        }

        public  NetMsgProcessorPair( GameMsgType MsgType,  NetMsgProcessor processor)
        {
            m_uMsgType = MsgType;
            m_processor = processor;
        }

         private  NetMsgProcessor m_processor;

         private  GameMsgType m_uMsgType;
    }
}
