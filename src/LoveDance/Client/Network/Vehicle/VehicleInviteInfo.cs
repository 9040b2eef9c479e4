/*
 * Keeps a received carpool invite: the inviter's id and name, the vehicle and the scene. The name
 * is only shown, and is not sent back.
 */
namespace LoveDance.Client.Network.Vehicle
{
    /// <summary>
    /// 收到的一个同乘邀请：邀请人、坐骑和所在场景，回复（GameMsg_C2S_ReplyCarpoolVehicle）时带回
    /// </summary>
    public class VehicleInviteInfo
    {
        public uint m_nInviteID;
        public string m_strInviteName = string.Empty;
        public uint m_nVehicleID;
        public ushort m_nSceneID;
    }
}
