/*
 * Decodes the server's answer to this player's request to use the wishing star; its one result
 * byte lands in m_IsSuccess, which is a byte, not a bool.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_RequestUseXuYuanXingRes : GameMsgBase
    {
        public byte m_IsSuccess;

        public GameMsg_S2C_RequestUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_RequestUseXuYuanXingRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_IsSuccess = DataIn.GetByte();
            return true;
        }
    }
}
