/*
 * Client request to exchange one dance group shop entry; doEncode writes only the entry index as a
 * uint and returns true.
 */
namespace LoveDance.Client.Network.DanceGroup
{
    public class GameMsg_C2S_DanceGroupShopExchange : GameMsgBase
    {
        public uint m_nIndex;

        public GameMsg_C2S_DanceGroupShopExchange()
            : base(GameMsgType.MSG_C2S_DanceGroupShopExchange)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nIndex);
            return true;
        }
    }
}
