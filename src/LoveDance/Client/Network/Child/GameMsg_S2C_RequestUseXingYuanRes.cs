/*
 * Decodes the server's answer to this player's own request to use the wish; the body is one result
 * byte, stored in m_requestRes.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_RequestUseXingYuanRes : GameMsgBase
    {
        public byte m_requestRes;

        public GameMsg_S2C_RequestUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_RequestUseXingYuanRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_requestRes = DataIn.GetByte();
            return true;
        }
    }
}
