/*
 * Decodes the server's failure answer for instance zone info into one string, the key of the tips
 * text.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// The tips key of the reason.
    /// </summary>
    public class GameMsg_S2C_SendInstanceZoneInfoFail : GameMsgBase
    {
        public string m_strError = string.Empty;

        public GameMsg_S2C_SendInstanceZoneInfoFail()
            : base(GameMsgType.MSG_S2C_SendInstanceZoneInfoFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The whole payload is this one string, read by GetPerfixString; it replaces the empty
            // default.
            m_strError = DataIn.GetPerfixString();
            return true;
        }
    }
}
