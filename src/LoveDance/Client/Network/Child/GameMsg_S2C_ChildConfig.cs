/*
 * Server message carrying two configuration IDs, m_WishLetterID and then m_wishCardID, read as
 * uints in that order; doDecode returns false on a null buffer.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ChildConfig : GameMsgBase
    {
        public uint m_WishLetterID;
        public uint m_wishCardID;
        public GameMsg_S2C_ChildConfig()
            : base(GameMsgType.MSG_S2C_ChildConfig)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_WishLetterID = DataIn.GetUInt();
            m_wishCardID = DataIn.GetUInt();
            return true;
        }
    }
}
