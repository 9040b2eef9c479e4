/*
 * Decodes a single bool, m_bIsOwnBuff, from the body of MSG_S2C_GetBuffStatusRes; nothing else is
 * read, and decoding always returns true.
 */
namespace LoveDance.Client.Network.Player
{
    public class GameMsg_S2C_GetBuffStatusRes : GameMsgBase
    {
        public bool m_bIsOwnBuff;

        public GameMsg_S2C_GetBuffStatusRes()
            : base(GameMsgType.MSG_S2C_GetBuffStatusRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsOwnBuff = DataIn.GetBool();
            return true;
        }
    }
}
