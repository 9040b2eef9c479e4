/*
 * Sends the id of the quest whose reward is claimed, written as a single ushort.
 */
namespace LoveDance.Client.Network.MiShu
{
    /// <summary>
    /// Claims the reward of a quest.
    /// </summary>
    public class GameMsg_C2S_GetReward : GameMsgBase
    {
        public ushort m_nQuestID;

        public GameMsg_C2S_GetReward()
            : base(GameMsgType.MSG_C2S_GetReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // A ushort on the wire, so quest ids here stay within 0 to 65535.
            DataOut.PutUShort(m_nQuestID);
            return true;
        }
    }
}
