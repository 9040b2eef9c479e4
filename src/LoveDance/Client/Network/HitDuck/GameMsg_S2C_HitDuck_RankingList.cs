/*
 * Decodes one page of a duck-hitting ranking: the ranking type, the page index, a total count, and
 * then the lines in HitDuckRankingInfo form.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// Wire order: m_RankingType, m_PageIndex, m_TotalShowNum, m_RankingInfos.
    /// </summary>
    public class GameMsg_S2C_HitDuck_RankingList : GameMsgBase
    {
        public HitDuckRankingType m_RankingType;
        public int m_PageIndex;
        public int m_TotalShowNum;
        public List<HitDuckRankingInfo> m_RankingInfos = new List<HitDuckRankingInfo>();

        public GameMsg_S2C_HitDuck_RankingList()
            : base(GameMsgType.MSG_S2C_HitDuck_RankingList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RankingType = (HitDuckRankingType)DataIn.GetByte();
            m_PageIndex = DataIn.GetInt();
            m_TotalShowNum = DataIn.GetInt();
            // The decoded list replaces the empty one set at construction. A short body still
            // returns true here; decodeMessage then rejects it through DataIn.IsError.
            m_RankingInfos = DataIn.GetList<HitDuckRankingInfo>();
            return true;
        }
    }
}
