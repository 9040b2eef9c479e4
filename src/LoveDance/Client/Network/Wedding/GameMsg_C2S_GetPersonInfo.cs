/*
 * Requests one player's look by role id. doEncode writes m_RoleID as a four-byte unsigned int, the
 * message's whole body.
 */
namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// Asks for another player's look.
    /// </summary>
    public class GameMsg_C2S_GetPersonInfo : GameMsgBase
    {
        public uint m_RoleID;

        public GameMsg_C2S_GetPersonInfo()
            : base(GameMsgType.MSG_C2S_GetPersonInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleID);
            return true;
        }
    }
}
