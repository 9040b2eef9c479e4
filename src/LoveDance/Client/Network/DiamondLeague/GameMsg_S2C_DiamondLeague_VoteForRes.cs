/*
 * Server reply to a vote: role id, vote count and an error byte are read in that order. The
 * private setters mean only doDecode assigns them.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.DiamondLeague
{
	public class GameMsg_S2C_DiamondLeague_VoteForRes : GameMsgBase
	{
		public GameMsg_S2C_DiamondLeague_VoteForRes () 
			: base (GameMsgType.MSG_S2C_DiamondLeague_VoteForRes)
		{
		}
		
		public uint VoteRoleId 
		{
			get;
			private set;
		}
		
		public uint VoteNum
		{
			get;
			private set;
		}
		
		public DiamondVoteError Error
		{
			get;
			private set;
		}
		
		public override bool doDecode (NetReadBuffer DataIn)
		{
            VoteRoleId = DataIn.GetUInt();
            VoteNum = DataIn.GetUInt();
            Error = (DiamondVoteError) DataIn.GetByte();
			return true;
		}
	}
}
