using System.Collections.Generic;
using LoveDance.Client.Network.Medal;

namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// One player in a room as the server describes it: role, dance group, VIP, look, position,
    /// the item and gene blocks, displayed medals and vehicle seat; plus what the player is doing
    /// in the scene (pose, device, vehicle child).
    /// </summary>
    public class RoomPlayerInfo
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
        public bool m_IsHost;
        public byte m_RoleSex;
        public byte m_RoleSkin;
        public byte m_DanceGroupPos;
        public string m_DanceGroupName = string.Empty;
        public ushort m_DanceGroupBadgeId;
        public ushort m_DanceGroupEffectId;
        public bool m_IsVIP;
        public ushort m_VIPLevel;
        public byte m_nMoveType;
        public ushort m_nTransformId;
        public uint m_nSkinCandyColor;
        public float m_fOrient;
        public float m_fPosX;
        public float m_fPosY;
        public float m_fPosZ;
        public NetReadBuffer m_ItemPacket;
        public NetReadBuffer m_GenePacket;
        public List<MedalDisplayInfo> m_listMedalInfo = new List<MedalDisplayInfo>();
        public uint m_nCurVehicleID;
        public uint m_nCurVehicleOwnerID;
        public int m_nCurVehiclePos;
        public uint m_nVehicleChildId;

        /// <summary>
        /// Device in use, 0 for none.
        /// </summary>
        public int m_ItemIndex;

        /// <summary>
        /// Pose being played, 0 for none.
        /// </summary>
        public int m_PoseAniID;

        public bool m_IsInviter;
    }
}
