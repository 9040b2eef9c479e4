using System.Collections.Generic;

namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// One ranking tab: its type, title sprite, whether its data is ready, whether its activity is
    /// open, and the column names of its detail list.
    /// </summary>
    public class CRankingTypeInfo
    {
        public byte TypeId;
        public string TitleSprite = string.Empty;
        public bool IsRankingReady;
        public bool ActiveOpen;
        public List<string> DetailColNames = new List<string>();
    }
}
