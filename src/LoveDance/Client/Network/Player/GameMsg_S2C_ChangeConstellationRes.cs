/*
 * Decodes the constellation change result: the body is a single byte, kept in m_nRes, and decoding
 * succeeds whatever value the server sends.
 */
namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_ChangeConstellationRes : GameMsgBase
    {
        public byte m_nRes;

        public GameMsg_S2C_ChangeConstellationRes()
            : base(GameMsgType.MSG_S2C_ChangeConstellationRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nRes = DataIn.GetByte();
            return true;
        }
    }
}
