/*
 * Sends the lantern game a request to exchange the piece reward at m_RewardIndex; doEncode writes
 * only that index, as one uint.
 */
namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_ExchangePieceReward : GameMsgBase
    {
        public uint m_RewardIndex;

        public GameMsg_C2S_ExchangePieceReward()
            : base(GameMsgType.MSG_C2S_ExchangePieceReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RewardIndex);
            return true;
        }
    }
}
