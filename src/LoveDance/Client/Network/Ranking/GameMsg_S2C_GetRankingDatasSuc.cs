using System.Collections.Generic;

namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// One page of a ranking and the player's own rank (0 when unranked). Wire order: CurrentPage,
    /// Total, MyRanking, RankingDatas.
    /// </summary>
    public class GameMsg_S2C_GetRankingDatasSuc : GameMsgBase
    {
        public ushort CurrentPage;
        public ushort Total;
        public ushort MyRanking;
        public List<CRankingDataInfo> RankingDatas = new List<CRankingDataInfo>();

        public GameMsg_S2C_GetRankingDatasSuc()
            : base(GameMsgType.MSG_S2C_GetRankingDatasSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            CurrentPage = DataIn.GetUShort();
            Total = DataIn.GetUShort();
            MyRanking = DataIn.GetUShort();
            RankingDatas = DataIn.GetList<CRankingDataInfo>();
            return true;
        }
    }
}
