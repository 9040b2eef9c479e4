namespace LoveDance.Client.Network.HitDuck
{
    /// <summary>
    /// One line of a duck-hitting ranking. Wire order: rank, role name, highest score.
    /// </summary>
    public class HitDuckRankingInfo : IDoDecode
    {
        public uint mRank;
        public string mRoleName = string.Empty;
        public uint mHighestScore;

        public void doDecode(NetReadBuffer DataIn)
        {
            mRank = DataIn.GetUInt();
            mRoleName = DataIn.GetPerfixString();
            mHighestScore = DataIn.GetUInt();
        }
    }
}
