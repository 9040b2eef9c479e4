/*
 * Decodes the server's one-byte answer to leaving the dance group; GameMsgFactory builds it
 * through the parameterless constructor, and decodeMessage then runs doDecode.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// Result 0 is success.
    /// </summary>
    public class GameMsg_S2C_ExitDanceGroupResult : GameMsgBase
    {
        public byte m_nResult;

        public GameMsg_S2C_ExitDanceGroupResult()
            : base(GameMsgType.MSG_S2C_ExitDanceGroupResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nResult = DataIn.GetByte();
            return true;
        }
    }
}
