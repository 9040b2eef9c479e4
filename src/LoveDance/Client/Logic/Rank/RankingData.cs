using System.Collections.Generic;
using LoveDance.Client.Network.Ranking;

namespace LoveDance.Client.Logic.Rank
{
    /// <summary>
    /// The ranking page shown, by rank: the game server's page (Serialize) or, while
    /// IsGlobalRanking is set, the global ranking's page with its total, page and the player's own
    /// rank.
    /// </summary>
    public class RankingData
    {
        private static Dictionary<ushort, CRankingDataInfo> s_RankingInfoDic = new Dictionary<ushort, CRankingDataInfo>();

        public static bool IsGlobalRanking = false;

        public static List<CRankingDataInfo> GlobalRankingDataList = new List<CRankingDataInfo>();
        public static ushort GlobalTotal = 0;
        public static ushort GlobalPage = 0;
        public static ushort GlobalMyRanking = 0;

        /// <summary>
        /// Rebuilds the table from scratch. Duplicate ranks keep the last entry.
        /// </summary>
        public static void Serialize(List<CRankingDataInfo> infos)
        {
            s_RankingInfoDic.Clear();
            if (infos != null)
            {
                for (int i = 0; i < infos.Count; i++)
                {
                    s_RankingInfoDic[infos[i].Rank] = infos[i];
                }
            }
        }

        /// <summary>
        /// Returns null when no entry exists for that rank.
        /// </summary>
        public static CRankingDataInfo GetRankingDataInfo(ushort rank)
        {
            CRankingDataInfo info = null;
            s_RankingInfoDic.TryGetValue(rank, out info);
            return info;
        }
    }
}
