/*
 * Server message about an interaction use: doDecode reads a player ID and then an item ID, both
 * uints, and returns false for a null buffer.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMSG_S2C_SyncUseInterActRes : GameMsgBase
    {
        public uint m_nPlayerID;
        public uint m_nItemID;
        public GameMSG_S2C_SyncUseInterActRes()
            : base(GameMsgType.MSG_S2C_SyncUseInterActRes)
        { 
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_nPlayerID = DataIn.GetUInt();
            m_nItemID = DataIn.GetUInt();
            return true;
        }
    }
}
