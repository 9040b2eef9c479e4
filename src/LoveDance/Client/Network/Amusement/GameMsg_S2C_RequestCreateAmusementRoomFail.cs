/*
 * Decodes the server's refusal to create an amusement room; its one string is read by
 * GetPerfixString and replaces the empty string the field starts with.
 */
namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// The tips key of the reason.
    /// </summary>
    public class GameMsg_S2C_RequestCreateAmusementRoomFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_RequestCreateAmusementRoomFail()
            : base(GameMsgType.MSG_S2C_CreateAmuseRoomFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strError = DataIn.GetPerfixString();
            return true;
        }
    }
}
