/*
 * Defines the paged Diamond League ranking requests and replies. The request base writes period,
 * page index and page size. The reply base reads page index and a total, and each concrete reply
 * then reads its own row list after those fields. The person and dance variants differ in message
 * type and row class, and the person reply also reads the caller's own rank at the end.
 */
#region

using LoveDance.Client.Common;

#endregion

namespace LoveDance.Client.Network.DiamondLeague
{
    /// <summary>
    /// Base request; each subclass passes its own message type, so one encoder serves both lists.
    /// </summary>
    public class GameMsg_C2S_DiamondLeague_RankingList : GameMsgBase
    {
        public DiamondLeagueRankPeriod m_RankPeriod;
        public int m_PageIndex;
        public int m_PageSize;

        public GameMsg_C2S_DiamondLeague_RankingList(GameMsgType type)
            : base(type)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                // The period is narrowed to one byte, and page index and page size follow as ints.
                DataOut.PutByte((byte) m_RankPeriod);
                DataOut.PutInt(m_PageIndex);
                DataOut.PutInt(m_PageSize);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Base reply that reads only the paging header. Subclasses call it before reading their rows.
    /// </summary>
    public class GameMsg_S2C_DiamondLeague_RankingList : GameMsgBase
    {
        public int m_PageIndex;
        public int m_TotalShowNum;

        public GameMsg_S2C_DiamondLeague_RankingList(GameMsgType type)
            : base(type)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_PageIndex = DataIn.GetInt();
                m_TotalShowNum = DataIn.GetInt();
                return true;
            }

            return false;
        }
    }

    #region 获取排行榜

    public class GameMsg_C2S_DiamondLeague_PersonRankingList : GameMsg_C2S_DiamondLeague_RankingList
    {
        public GameMsg_C2S_DiamondLeague_PersonRankingList()
            : base(GameMsgType.MSG_C2S_DiamondLeague_PersonRankingList)
        {
        }
    }

    public class GameMsg_S2C_DiamondLeague_PersonRankingList : GameMsg_S2C_DiamondLeague_RankingList
    {
        public System.Collections.Generic.List<DiamondLeaguePersonRank> m_RankingInfos;

        public GameMsg_S2C_DiamondLeague_PersonRankingList()
            : base(GameMsgType.MSG_S2C_DiamondLeague_PersonRankingList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Runs first because the page index and total come before the rows on the wire.
            base.doDecode(DataIn);
            if (DataIn != null)
            {
                m_RankingInfos = DataIn.GetList<DiamondLeaguePersonRank>();

                // Read after the row list; stays 0 when DataIn is null.
                m_MyRank = DataIn.GetUShort();

                return true;
            }

            return false;
        }

        public ushort m_MyRank = 0;
    }

    public class GameMsg_C2S_DiamondLeague_DanceRankingList : GameMsg_C2S_DiamondLeague_RankingList
    {
        public GameMsg_C2S_DiamondLeague_DanceRankingList()
            : base(GameMsgType.MSG_C2S_DiamondLeague_DanceRankingList)
        {
        }
    }

    public class GameMsg_S2C_DiamondLeague_DanceRankingList : GameMsg_S2C_DiamondLeague_RankingList
    {
        public System.Collections.Generic.List<DiamondLeagueDanceRank> m_RankingInfos;

        public GameMsg_S2C_DiamondLeague_DanceRankingList()
            : base(GameMsgType.MSG_S2C_DiamondLeague_DanceRankingList)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Same header-first order as the person reply, with no trailing rank.
            base.doDecode(DataIn);
            if (DataIn != null)
            {
                m_RankingInfos = DataIn.GetList<DiamondLeagueDanceRank>();
                return true;
            }

            return false;
        }
    }
    #endregion
}
