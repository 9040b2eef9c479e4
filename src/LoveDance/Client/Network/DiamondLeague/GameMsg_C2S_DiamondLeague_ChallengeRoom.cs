/*
 * Client request to challenge a Diamond League room, sending only the device OS value.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.DiamondLeague
{
    public class GameMsg_C2S_DiamondLeague_ChallengeRoom : GameMsgBase
    {
        // 设备操作系统
        public Phone_OS mPhoneOS;

        public GameMsg_C2S_DiamondLeague_ChallengeRoom()
            : base(GameMsgType.MSG_C2S_DiamondLeague_ChallengeRoom)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                // The enum is narrowed to a single byte. When DataOut is null, nothing is written
                // and the method returns false.
                DataOut.PutByte((byte) mPhoneOS);
                return true;
            }
            return false;
        }
    }
}
