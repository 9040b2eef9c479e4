/*
 * Requests a move to another line. doEncode writes m_LineId as a four-byte signed int, the type
 * CGameServerInfo reads for a line's id.
 */
namespace LoveDance.Client.Network.SwitchLine
{
    /// <summary>
    /// Moves the player to another line.
    /// </summary>
    public class GameMsg_C2S_SwitchLine : GameMsgBase
    {
        public int m_LineId;

        public GameMsg_C2S_SwitchLine()
            : base(GameMsgType.MSG_C2S_SwitchLine)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_LineId);
            return true;
        }
    }
}
