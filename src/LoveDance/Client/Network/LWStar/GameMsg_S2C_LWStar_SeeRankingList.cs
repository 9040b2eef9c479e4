/*
 * Decodes one page of the star ranking: the page index, a total count, and the lines in
 * LWStarRankingInfo form.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Wire order: m_PageIndex, m_TotalShowNum, m_RankingInfos.
    /// </summary>
    public class GameMsg_S2C_LWStar_SeeRankingList : GameMsgBase
    {
        public int m_PageIndex;
        public int m_TotalShowNum;
        public List<LWStarRankingInfo> m_RankingInfos = new List<LWStarRankingInfo>();

        public GameMsg_S2C_LWStar_SeeRankingList()
            : base(GameMsgType.MSG_S2C_LWStar_SeeRankingList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_PageIndex = DataIn.GetInt();
            m_TotalShowNum = DataIn.GetInt();
            // The decoded list replaces the empty one set at construction. A short body still
            // returns true here and is rejected by decodeMessage through IsError.
            m_RankingInfos = DataIn.GetList<LWStarRankingInfo>();
            return true;
        }
    }
}
