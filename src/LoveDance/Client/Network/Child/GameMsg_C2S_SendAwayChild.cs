/*
 * Client request to send a child away; writes the child ID as a uint and returns whatever the base
 * doEncode returns.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_SendAwayChild : GameMsgBase
    {
        public uint m_ChildID;
        public GameMsg_C2S_SendAwayChild()
            : base(GameMsgType.MSG_C2S_SendAwayChild)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ChildID);
            return base.doEncode(DataOut);
        }
    }
}
