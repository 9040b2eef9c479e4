/*
 * Server reply to equipping a child title: doDecode reads m_ChildID, m_nId and a ushort m_ResType
 * in that order, and returns false without reading anything when the buffer is null.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_ChildEquipTitleRes : GameMsgBase
    {
        public uint m_ChildID;
        public uint m_nId;
        public ushort m_ResType;

        public GameMSG_S2C_ChildEquipTitleRes()
            : base(GameMsgType.MSG_S2C_ChildEquipTitleRes)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_ChildID = DataIn.GetUInt();
            m_nId = DataIn.GetUInt();
            m_ResType = DataIn.GetUShort();
            return true;
        }
    }
}
