/*
 * Decodes one person ranking row: role id, name, sex byte, match stage ushort, votes, score, rank
 * and a voted flag. Sex and stage are cast straight to their enums, and a null buffer leaves every
 * field unchanged.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.DiamondLeague
{
    public class DiamondLeaguePersonRank : DiamondLeagueRank
	{
		public uint 		mRoleID;
		public Sex_Type	 	mSex;
		public string 		mRoleName;
		public MatchStage 	mMatch;
        public bool mHasVoted;

		public override void doDecode (NetReadBuffer DataIn)
		{
            if (DataIn != null)
            {
				mRoleID = DataIn.GetUInt();
                mRoleName = DataIn.GetPerfixString();
                mSex = (Sex_Type) DataIn.GetByte();
                mMatch = (MatchStage) DataIn.GetUShort();
                mVoteNum = DataIn.GetUInt();
                mScore = DataIn.GetUInt();
	            mRank = DataIn.GetUShort();
                mHasVoted = DataIn.GetBool();
            }
        }
    }
}
