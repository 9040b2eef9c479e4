/*
 * Decodes the server's answer to a chat skin change request; the body is one result byte, stored
 * in m_nRes.
 */
namespace LoveDance.Client.Network.Chat
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_ChangeChatSkin : GameMsgBase
    {
        public byte m_nRes;

        public GameMsg_S2C_ChangeChatSkin()
            : base(GameMsgType.MSG_S2C_ChangeChatSkin)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRes = DataIn.GetByte();
            return true;
        }
    }
}
