/*
 * Client request for exploration info on one task; doEncode writes the task ID as a ushort and
 * nothing else, then returns true.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_GetChildExploreInfo : GameMsgBase
    {
        public ushort m_nTaskID;

        public GameMSG_C2S_GetChildExploreInfo()
            : base(GameMsgType.MSG_C2S_GetChildExploreInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nTaskID);
            return true;
        }
    }
}
