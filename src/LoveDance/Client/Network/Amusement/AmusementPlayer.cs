/*
 * Extends the room player record with amusement-park data and fills it from one of three sources:
 * a copy of an existing RoomPlayerInfo, a catwalk show member, or a NetReadBuffer. GetBriefAttr
 * then flattens the player into a BriefAttr. IsBusy reports whether a pose animation id or item
 * index is set.
 */
using LoveDance.Client.Network.Room;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Amusement
{
    public class AmusementPlayer : RoomPlayerInfo
    {
        public int m_AmuseTransformID;
        public uint m_CoupleId;
        public uint m_nSmallRoleId;
        public uint m_GroupId;

        public AmusementPlayer()
        {

        }

        /// <summary>
        /// Copies the listed base fields one by one; the four fields declared in this class, and
        /// any base field not listed, keep their defaults.
        /// </summary>
        public AmusementPlayer(RoomPlayerInfo player)
        {
            m_RoleId = player.m_RoleId;
            m_RoleName = player.m_RoleName;
            m_IsHost = player.m_IsHost;
            m_RoleSex = player.m_RoleSex;
            m_RoleSkin = player.m_RoleSkin;
            m_DanceGroupPos = player.m_DanceGroupPos;
            m_DanceGroupName = player.m_DanceGroupName;
            m_DanceGroupBadgeId = player.m_DanceGroupBadgeId;
            m_DanceGroupEffectId = player.m_DanceGroupEffectId;
            m_IsVIP = player.m_IsVIP;
            m_VIPLevel = player.m_VIPLevel;
            m_nMoveType = player.m_nMoveType;
            m_nTransformId = player.m_nTransformId;
            m_nSkinCandyColor = player.m_nSkinCandyColor;
            m_fOrient = player.m_fOrient;
            m_fPosX = player.m_fPosX;
            m_fPosY = player.m_fPosY;
            m_fPosZ = player.m_fPosZ;
            m_ItemPacket = player.m_ItemPacket;
            m_GenePacket = player.m_GenePacket;
            m_listMedalInfo = player.m_listMedalInfo;
            m_nCurVehicleID = player.m_nCurVehicleID;
            m_nCurVehicleOwnerID = player.m_nCurVehicleOwnerID;
            m_nCurVehiclePos = player.m_nCurVehiclePos;
        }

        /// <summary>
        /// Sets only role id, name and dance group position; every other field stays at its
        /// default.
        /// </summary>
        public static AmusementPlayer CreateFromTShowMemberInfo(CatWalk.TShowMemberInfo tmi)
        {
            return new AmusementPlayer
            {
                m_RoleId = tmi.nRoleID,
                m_RoleName = tmi.m_strRoleName,
                m_DanceGroupPos = tmi.m_DanceGroupPos,
            };
        }

        /// <summary>
        /// The field order mirrors the wire layout and must match the server exactly: identity,
        /// dance group, VIP, transform and skin, orientation and position, item and gene blobs,
        /// medals, then vehicle.
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_RoleName = DataIn.GetPerfixString();
            m_IsHost = DataIn.GetBool();
            m_RoleSex = DataIn.GetByte();
            m_RoleSkin = DataIn.GetByte();
            m_DanceGroupPos = DataIn.GetByte();
            m_DanceGroupName = DataIn.GetPerfixString();
            m_DanceGroupBadgeId = DataIn.GetUShort();
            m_DanceGroupEffectId = DataIn.GetUShort();
            m_IsVIP = DataIn.GetBool();
            m_VIPLevel = DataIn.GetUShort();
            m_nMoveType = DataIn.GetByte();
            m_nTransformId = DataIn.GetUShort();
            m_nSkinCandyColor = DataIn.GetUInt();
            m_fOrient = DataIn.GetFloat();
            m_fPosX = DataIn.GetFloat();
            m_fPosY = DataIn.GetFloat();
            m_fPosZ = DataIn.GetFloat();

            // This ushort is read but not stored; the item and gene byte blobs follow it.
            DataIn.GetUShort();
            byte[] itemPacket = DataIn.GetFixLenBytes();
            // Each blob is wrapped in its own NetReadBuffer only when present; on null the
            // previous buffer stays.
            if (itemPacket != null)
            {
                m_ItemPacket = new NetReadBuffer(itemPacket);
            }
            byte[] genPacket = DataIn.GetFixLenBytes();
            if (genPacket != null)
            {
                m_GenePacket = new NetReadBuffer(genPacket);
            }
            // A ushort count is followed by that many MedalDisplayInfo records, which are appended
            // to the existing list.
            ushort nMedalDisplayNum = DataIn.GetUShort();
            for (int i = 0; i < nMedalDisplayNum; i++)
            {
                LoveDance.Client.Network.Medal.MedalDisplayInfo MedalDisplayInfo = new Medal.MedalDisplayInfo();
                MedalDisplayInfo.doDecode(DataIn);
                m_listMedalInfo.Add(MedalDisplayInfo);
            }

            m_nCurVehicleID = DataIn.GetUInt();
            m_nCurVehicleOwnerID = DataIn.GetUInt();
            m_nCurVehiclePos = DataIn.GetInt();
        }

        public BriefAttr GetBriefAttr()
        {
            BriefAttr outAttr = new BriefAttr();
            outAttr.m_nRoleID = m_RoleId;
            outAttr.m_strRoleName = m_RoleName;
            // A sex value of 1 means boy; any other value, including 0, gives false.
            outAttr.m_bIsBoy = (m_RoleSex == 1) ? true : false;
            outAttr.m_nSkinColor = m_RoleSkin;
            outAttr.m_strDanceGroup = m_DanceGroupName;
            outAttr.m_nDanceGroupPos = m_DanceGroupPos;
            // The badge and effect ids are held as ushort but narrowed to byte here, which keeps
            // only the low 8 bits.
            outAttr.m_nBadgeId = (byte)m_DanceGroupBadgeId;
            outAttr.m_nEffectId = (byte)m_DanceGroupEffectId;
            outAttr.m_bIsVIP = m_IsVIP;
            outAttr.m_nVIPLevel = m_VIPLevel;
            outAttr.m_nTransformId = m_nTransformId;
            outAttr.m_nSkinCandyColor = m_nSkinCandyColor;
            outAttr.m_AmuseTransformID = m_AmuseTransformID;

            // A vehicle id is set only when this player owns the vehicle; otherwise it is 0, while
            // the vehicle position is copied either way.
            if (m_nCurVehicleOwnerID == m_RoleId)
            {
                outAttr.m_nVehicleID = m_nCurVehicleID;
            }
            else
            {
                outAttr.m_nVehicleID = 0;
            }

            outAttr.m_nVehiclePos = m_nCurVehiclePos;

            // Keeps the first icon for each medal type. For example, types 2, 5, 2 give entries
            // for 2 and 5, and the second type-2 medal is only logged.
            for (int i = 0; i < m_listMedalInfo.Count; i++)
            {
                byte nMedalType = (byte)m_listMedalInfo[i].m_nType;

                if (outAttr.m_dicMedals.ContainsKey(nMedalType) == false)
                {
                    outAttr.m_dicMedals.Add(nMedalType, m_listMedalInfo[i].m_strIcon);
                }
                else
                {
                    UnityEngine.Debug.Log("AmusementPlayer GetBriefAttr, Medal Type has same key: " + nMedalType);
                }
            }

            return outAttr;
        }

        public bool IsBusy()
        {
            // Both fields checked are inherited; a non-zero pose id or item index marks the player
            // busy.
            bool bRet = false;
            if (m_PoseAniID != 0)
            {
                bRet = true;
            }
            else if (m_ItemIndex != 0)
            {
                bRet = true;
            }
            return bRet;
        }
    }
}
