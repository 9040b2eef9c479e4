/*
 * Names the chosen partner by role id. doEncode writes m_PartnerID as a four-byte unsigned int,
 * which is the message's whole body.
 */
namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// The role chosen as partner.
    /// </summary>
    public class GameMsg_C2S_SelectPartner : GameMsgBase
    {
        public uint m_PartnerID;

        public GameMsg_C2S_SelectPartner()
            : base(GameMsgType.MSG_C2S_SelectPartner)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_PartnerID);
            return true;
        }
    }
}
