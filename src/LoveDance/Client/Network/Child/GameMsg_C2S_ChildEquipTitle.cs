

/*
 * Client request to equip a title on a child; doEncode writes m_ChildID and then m_nId as uints
 * and always returns true.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_ChildEquipTitle : GameMsgBase
    {
        public uint m_ChildID;
        public uint m_nId;

        public GameMsg_C2S_ChildEquipTitle()
            : base(GameMsgType.MSG_C2S_ChildEquipTitle)
        { 
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ChildID);
            DataOut.PutUInt(m_nId);
            return true;
        }
    
    }
}
