/*
 * Client request to use an interaction item on a child; doEncode writes the item ID first and the
 * child ID second, both as uints.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_C2S_UseInterAct : GameMsgBase
    {
        public uint m_nItemID;
        public uint m_nChild;

        public GameMSG_C2S_UseInterAct()
            : base(GameMsgType.MSG_C2S_UseInterAct)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nItemID);
            DataOut.PutUInt(m_nChild);
            return true;
        }
    }
}
