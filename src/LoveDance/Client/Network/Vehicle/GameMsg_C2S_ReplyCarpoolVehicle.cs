/*
 * Answers a carpool invite. doEncode writes the inviter id and the vehicle id as uints, the scene
 * id as a ushort, then the accept flag. These match the fields VehicleInviteInfo keeps for a
 * received invite.
 */
namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// Wire order: m_nInviterID, m_nVehicleID, m_nSceneID, m_bAccept.
    /// </summary>
    public class GameMsg_C2S_ReplyCarpoolVehicle : GameMsgBase
    {
        public uint m_nInviterID;
        public uint m_nVehicleID;
        public ushort m_nSceneID;
        public bool m_bAccept;

        public GameMsg_C2S_ReplyCarpoolVehicle()
            : base(GameMsgType.MSG_C2S_ReplyCarpoolVehicle)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nInviterID);
            DataOut.PutUInt(m_nVehicleID);
            DataOut.PutUShort(m_nSceneID);
            DataOut.PutBool(m_bAccept);
            return true;
        }
    }
}
