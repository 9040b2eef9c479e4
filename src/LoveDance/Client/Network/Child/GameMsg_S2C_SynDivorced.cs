/*
 * Server notice holding a single role ID read as a uint; doDecode returns false on a null buffer
 * and true otherwise.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_SynDivorced : GameMsgBase
    {
        public uint m_RoleID;
        public GameMsg_S2C_SynDivorced()
            : base(GameMsgType.MSG_S2C_SynDivorced)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_RoleID = DataIn.GetUInt();
            return true;
        }

    }
}
