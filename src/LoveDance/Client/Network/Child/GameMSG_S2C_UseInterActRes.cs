/*
 * Server reply to using an interaction item: an error byte, then the child ID and the item ID, the
 * reverse of the request, which sends the item ID before the child ID.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_UseInterActRes : GameMsgBase
    {
        public byte m_ErrorType;
        public uint m_nChildId;
        public uint m_nItemID;

        public GameMSG_S2C_UseInterActRes()
            : base(GameMsgType.MSG_S2C_UseInterActRes)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_ErrorType = DataIn.GetByte();
            m_nChildId = DataIn.GetUInt();
            m_nItemID = DataIn.GetUInt();
            return true;
        }
    }
}
