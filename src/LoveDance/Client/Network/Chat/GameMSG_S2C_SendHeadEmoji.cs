/*
 * Decodes the server's answer to a head emoji the player sent; the whole body is one byte, read
 * into m_Error.
 */
namespace LoveDance.Client.Network.Chat
{
    /// <summary>
    /// Error 0 is success.
    /// </summary>
    public class GameMSG_S2C_SendHeadEmoji : GameMsgBase
    {
        public byte m_Error;

        public GameMSG_S2C_SendHeadEmoji()
            : base(GameMsgType.MSG_S2C_SendHeadEmoji)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = DataIn.GetByte();
            return true;
        }
    }
}
