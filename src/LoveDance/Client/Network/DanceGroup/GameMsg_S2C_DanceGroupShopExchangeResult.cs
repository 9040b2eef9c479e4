/*
 * Server reply to a shop exchange. doDecode reads an error byte and then the entry index as a
 * uint, and CreateMsg returns a fresh empty instance ready for decoding.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_S2C_DanceGroupShopExchangeResult : GameMsgBase
    {
        public byte m_nErrorType;
        public uint m_nIndex;

        public GameMsg_S2C_DanceGroupShopExchangeResult()
            : base(GameMsgType.MSG_S2C_DanceGroupShopExchangeResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_nIndex = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DanceGroupShopExchangeResult();
        }
    }
}
