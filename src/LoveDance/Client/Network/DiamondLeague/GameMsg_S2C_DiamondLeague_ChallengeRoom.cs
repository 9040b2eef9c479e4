/*
 * Server reply to a challenge request. doDecode reads an error byte, cast directly to
 * DiamondChallengeError, then a uint stored in Seconds, and always returns true.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.DiamondLeague
{
    public class GameMsg_S2C_DiamondLeague_ChallengeRoom : GameMsgBase
    {
        public DiamondChallengeError ChallengeError;

        public uint Seconds;

        public GameMsg_S2C_DiamondLeague_ChallengeRoom() : 
			base(GameMsgType.MSG_S2C_DiamondLeague_ChallengeRoom)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            ChallengeError = (DiamondChallengeError)DataIn.GetByte();
            Seconds = DataIn.GetUInt();

            return true;
        }
    }
}
