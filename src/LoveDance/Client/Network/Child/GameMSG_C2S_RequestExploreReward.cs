/*
 * Client request to claim an exploration reward; doEncode writes the task ID and then the double
 * flag, and the receiver must read them in that order.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_RequestExploreReward : GameMsgBase
    {
        public ushort m_nTaskID;
        public bool m_IsDouble;

        public GameMSG_C2S_RequestExploreReward()
            : base(GameMsgType.MSG_C2S_RequestExploreReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nTaskID);
            DataOut.PutBool(m_IsDouble);
            return true;
        }
    }
}
