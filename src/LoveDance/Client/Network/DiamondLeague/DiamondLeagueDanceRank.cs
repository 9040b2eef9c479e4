/*
 * Decodes one dance ranking row in the order name, badge, score, vote count, rank. Score comes
 * before votes here, unlike the person ranking row.
 */
namespace LoveDance.Client.Network.DiamondLeague
{
    public class DiamondLeagueDanceRank : DiamondLeagueRank
	{
		public ushort 		mBadge;
		public string 		mName;

		public override void doDecode (NetReadBuffer DataIn)
		{
            if (DataIn != null)
            {
                mName = DataIn.GetPerfixString();
                mBadge = DataIn.GetUShort();
                mScore = DataIn.GetUInt();
                mVoteNum = DataIn.GetUInt();
	            mRank = DataIn.GetUShort();
            }
        }
    }
}
