/*
 * Client request to speed up an exploration task with an item; doEncode writes the ushort task ID
 * followed by the uint item ID.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_RequestSpeedUp : GameMsgBase
    {
        public ushort m_nTaskID;
        public uint m_ItemID;

        public GameMSG_C2S_RequestSpeedUp()
            : base(GameMsgType.MSG_C2S_RequestSpeedUp)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nTaskID);
            DataOut.PutUInt(m_ItemID);
            return true;

        }
    }
}
