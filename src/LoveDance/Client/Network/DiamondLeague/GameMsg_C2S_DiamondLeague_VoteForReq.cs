/*
 * Client vote request; doEncode writes only VoteRoleId as a uint and returns true.
 */
namespace LoveDance.Client.Network.DiamondLeague
{
	public class GameMsg_C2S_DiamondLeague_VoteForReq : GameMsgBase
	{
		public GameMsg_C2S_DiamondLeague_VoteForReq () 
			: base (GameMsgType.MSG_C2S_DiamondLeague_VoteForReq)
		{

		}
		
		public uint VoteRoleId {
			get;
			set;
		}
		
		public override bool doEncode(NetWriteBuffer DataOut)
		{
			DataOut.PutUInt (VoteRoleId);
			return true;
		}
	}
}
