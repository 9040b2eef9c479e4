/*
 * Shared base for ranking rows, holding rank, score and vote count; each subclass supplies its own
 * decode order.
 */
namespace LoveDance.Client.Network.DiamondLeague
{
    public abstract class DiamondLeagueRank : IDoDecode
    {
        public ushort mRank;
        public uint mScore;
        public uint mVoteNum;

        public abstract void doDecode(NetReadBuffer DataIn);
    }
}
