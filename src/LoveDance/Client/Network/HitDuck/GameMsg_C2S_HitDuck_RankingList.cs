/*
 * Builds the request for one page of a duck-hitting ranking; the caller fills the three fields,
 * and encodeMessage writes them through doEncode.
 */
namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// Wire order: m_RankingType, m_PageIndex, m_PageSize.
    /// </summary>
    public class GameMsg_C2S_HitDuck_RankingList : GameMsgBase
    {
        public HitDuckRankingType m_RankingType;
        public int m_PageIndex;
        public int m_PageSize;

        public GameMsg_C2S_HitDuck_RankingList()
            : base(GameMsgType.MSG_C2S_HitDuck_RankingList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // HitDuckRankingType is byte-backed, so this cast loses nothing; the page index and
            // page size follow as two ints, with no range check.
            DataOut.PutByte((byte)m_RankingType);
            DataOut.PutInt(m_PageIndex);
            DataOut.PutInt(m_PageSize);
            return true;
        }
    }
}
