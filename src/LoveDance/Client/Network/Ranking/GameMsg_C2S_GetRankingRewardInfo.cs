/*
 * Asks for the rewards of one ranking type. doEncode writes only TypeId, so the whole message body
 * is a single byte.
 */
namespace LoveDance.Client.Network.Ranking
{
    public class GameMsg_C2S_GetRankingRewardInfo : GameMsgBase
    {
        public byte TypeId;

        public GameMsg_C2S_GetRankingRewardInfo()
            : base(GameMsgType.MSG_C2S_GetRankingRewardInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(TypeId);
            return true;
        }
    }
}
