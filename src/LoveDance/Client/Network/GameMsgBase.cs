namespace LoveDance.Client.Network
{
    /// <summary>
    /// Base of every game message. A message knows its type and writes its body with doEncode
    /// (client to server) or reads it with doDecode (server to client); the frame around the body
    /// is NetworkMgr's business.
    /// </summary>
    public class GameMsgBase : INetWorkMessage
    {
        public GameMsgBase(GameMsgType msgType)
        {
            m_MsgType = msgType;
        }

        /// <summary>
        /// For callers that pass the type as a number.
        /// </summary>
        public GameMsgBase(int msgType)
            : this((GameMsgType)msgType)
        {
        }

        public GameMsgType getMsgType()
        {
            return m_MsgType;
        }

        public virtual bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }

        public virtual bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public bool encodeMessage(NetWriteBuffer DataOut)
        {
            return doEncode(DataOut);
        }

        /// <summary>
        /// False when doDecode says so or the body was shorter than what doDecode read.
        /// </summary>
        public bool decodeMessage(NetReadBuffer DataIn)
        {
            bool result = doDecode(DataIn);
            return result && !DataIn.IsError;
        }

        private GameMsgType m_MsgType;
    }
}
